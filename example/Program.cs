using System;
using System.Linq;
using UnityEngine;

// The host's part: builds the scene, hands typed buttons, mouse and finger to the scripts, plays frames and prints the screen.
public static class Program
{
    public static void Main(string[] args)
    {
        Scene scene = new Scene(args.Contains("SingleMovementTest"));
        Print(scene);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int number = words.Length > 1 ? int.Parse(words[1]) : 0;
            switch (words.FirstOrDefault())
            {
                case "state":
                    // A menu button; the screen shows its result after the frame that takes the click.
                    scene.Game.ChangeGameState(number);
                    Engine.Frame();
                    break;
                case "mouse":
                    Input.mousePosition = new Vector3(number, 0f, 0f);
                    break;
                case "touch":
                    // As on a phone, the mouse position follows the finger.
                    Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(number, 0f) } };
                    Input.mousePosition = Input.touches[0].position;
                    break;
                case "release":
                    Input.touches = new Touch[0];
                    break;
                case "frames":
                    for (int i = 0; i < number; i++)
                    {
                        Engine.Frame();
                        if (Input.touchCount > 0)
                        {
                            Input.touches[0].phase = TouchPhase.Stationary;
                        }
                    }
                    break;
                default:
                    Console.WriteLine("commands: state N, mouse X, touch X, release, frames N");
                    continue;
            }
            Print(scene);
        }
    }

    private static void Print(Scene scene)
    {
        if (scene.MenuCanvas.enabled)
        {
            Console.WriteLine("[Menu] best score " + scene.MenuHighScoreText.text);
        }
        if (scene.HudCanvas.enabled)
        {
            Console.WriteLine("[HUD] " + scene.ScoreText.text + ", level " + scene.LevelText.text + ", health " + scene.HealthSlider.value + "/" + scene.HealthSlider.maxValue + ", damage flash " + scene.DamageImage.color.a.ToString("0.00"));
        }
        if (scene.HighScoresCanvas.enabled)
        {
            Console.WriteLine("[High scores]\n" + scene.HighScoreTableText.text);
        }
        string bucket = scene.Bucket.activeSelf ? "bucket x " + scene.Bucket.transform.position.x.ToString("0.00") : "bucket hidden";
        Console.WriteLine(bucket + "; falling: " + Falling(scene.Spawn.myNutPool) + " nuts, " + Falling(scene.Spawn.myBoltPool) + " bolts, " + Falling(scene.Spawn.myScrewPool) + " screws");
    }

    private static int Falling(GameObject[] pool)
    {
        return pool.Count(item => item.activeSelf);
    }
}
