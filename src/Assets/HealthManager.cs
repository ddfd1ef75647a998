/*
 * Tracks the player's health, shows it on a slider, flashes a damage overlay and sends the game to
 * the main menu when health runs out. TakeDamage raises a one-frame damaged flag. Update turns
 * that flag into the full flash color and then fades the overlay toward clear.
 */
using UnityEngine.UI;
using UnityEngine;

public class HealthManager : MonoBehaviour
{

    public int startingHealth = 5;
    public int currentHealth;
    public Slider HealthSlider;
    public Image damageImage;
    public bool damaged;
    public float flashSpeed = 3f;
    public Color flashColor = new Color(1f, 0f, 0f, 0.1f);
    public bool isDead;

    public GameObject GameManager;
    GameManager myGameManager;

    void Awake()
    {
        Initialize();
    }

    void Update()
    {
        if (damaged)
        {
            damageImage.color = flashColor;
        }
        else
        {
            // Lerp factor is flashSpeed * deltaTime: at 5 and 60 fps, each frame covers about 8%
            // of the remaining way to clear.
            damageImage.color = Color.Lerp(damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }

        damaged = false;
    }

    public void TakeDamage(int amount)
    {

        damaged = true;

        currentHealth -= amount;

        HealthSlider.value = currentHealth;

        // isDead stops Death from firing again while health keeps dropping below zero.
        if (currentHealth <= 0 && !isDead)
        {
            Death();
        }
    }

    void Death()
    {
        isDead = true;
        myGameManager.ChangeGameState(0);
    }

    public void Initialize()
    {
        // Replaces any inspector value for flashSpeed each time a round starts.
        flashSpeed = 5f;
        currentHealth = startingHealth;
        HealthSlider.maxValue = startingHealth;
        myGameManager = GameManager.GetComponent<GameManager>();
        isDead = false;
        HealthSlider.value = HealthSlider.maxValue;
    }
}
