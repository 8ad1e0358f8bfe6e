/*
 * The start: does the engine's part for the scripts. It loads MainMenuScene, then reads standard
 * input one step a line, "[frames] word...": keys and mouse buttons held during the step, buttons
 * clicked on its first frame, objects that the player touches on each of its frames, and in the
 * puzzle scene pieces put on their targets. After each step it prints the loaded scenes and the
 * player's position, health and stamina.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    private static readonly string[] Keys = { "w", "a", "s", "d", "f", "leftshift", "escape", "mouse0", "mouse1" };
    private static bool quit;

    public static void Main()
    {
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Application.quitting += () => quit = true;
        Scenes.Register();
        SceneManager.LoadScene("MainMenuScene");
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            Step(line);
            Console.WriteLine(Status());
        }
    }

    public static void Step(string line)
    {
        List<string> words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries).ToList();
        int frames = 1;
        if (words.Count > 0 && int.TryParse(words[0], out int count))
        {
            frames = count;
            words.RemoveAt(0);
        }
        var held = new List<string>();
        var clicks = new List<Button>();
        var touched = new List<GameObject>();
        foreach (string word in words)
        {
            GameObject found = Keys.Contains(word) ? null : GameObject.Find(word);
            Button button = found == null ? null : found.GetComponent<Button>();
            if (Keys.Contains(word))
            {
                held.Add(word);
            }
            else if (PuzzlePiece(word) is var (piece, target) && piece != null)
            {
                piece.transform.position = target.position;
            }
            else if (button != null)
            {
                clicks.Add(button);
            }
            else if (found != null)
            {
                touched.Add(found);
            }
            else
            {
                Console.WriteLine($"unknown word, skipped: {word}");
            }
        }
        Input.Hold(held.ToArray());
        for (int frame = 0; frame < frames && !quit; frame++)
        {
            if (frame == 0)
            {
                clicks.ForEach(button => button.onClick.Invoke());
            }
            touched.ForEach(other => Touch(other, frame == 0));
            Engine.Frame();
        }
    }

    // The engine's physics part: trigger messages both ways between the object and each of the
    // player's colliders, the weapon's HitBox included, while both are enabled.
    public static void Touch(GameObject other, bool first)
    {
        Collider theirs = other.GetComponent<Collider>();
        if (theirs == null || !theirs.enabled || !other.activeInHierarchy)
        {
            return;
        }
        foreach (GameObject mine in new[] { GameObject.Find("Player"), GameObject.Find("Weapon") })
        {
            Collider collider = mine == null ? null : mine.GetComponent<Collider>();
            if (collider == null || !collider.enabled)
            {
                continue;
            }
            foreach (string message in first ? new[] { "OnTriggerEnter", "OnTriggerStay" } : new[] { "OnTriggerStay" })
            {
                other.SendMessage(message, collider);
                mine.SendMessage(message, theirs);
            }
        }
    }

    // A visible piece of the puzzle scene, and the target that the player's drag puts it on.
    private static (GameObject piece, Transform target) PuzzlePiece(string name)
    {
        PuzzleSys puzzle = PuzzleSys.instance;
        if (puzzle == null)
        {
            return default;
        }
        return new[]
        {
            (puzzle.puzzle1, puzzle.target1), (puzzle.puzzle2, puzzle.target2), (puzzle.puzzle4, puzzle.target4),
            (puzzle.puzzle6, puzzle.target6), (puzzle.puzzle9, puzzle.target9)
        }.FirstOrDefault(pair => pair.Item1.name == name && pair.Item1.activeInHierarchy);
    }

    private static string Status()
    {
        string scenes = string.Join(" + ", SceneManager.loadedScenes);
        if (PlayerControl.instance == null)
        {
            return $"[{scenes}]";
        }
        return $"[{scenes}] player {PlayerControl.instance.transform.position} health {HealthBar.instance.CurrentHealth:0.##} stamina {StaminaBar.instance.CurrentStamina}";
    }
}
