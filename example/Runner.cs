/*
 * Runs a built Level from a text reader. Each line becomes either a one-frame mouse move or a set
 * of keys with a frame count. That input is written into the static Input state, and Engine.Frame
 * is called that many times. After every line a text picture of the level is written out, built
 * from the level's fields. Reading stops at the end of input, or once Application.quitting fires;
 * the handler for that event is removed before returning.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays a level frame by frame from typed lines: the keys held together and, last, how many frames to hold them
/// ("W LeftShift 50", "E", "wait 200", "mouse X Y"); after each line it prints what the screen would show.
/// </summary>
public static class Runner
{
    public static void Run(Level level, TextReader input, TextWriter output)
    {
        bool quit = false;
        // Setting the flag from the quitting event lets a script that calls Application.Quit also
        // cut short the rest of the current line's frames.
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        output.WriteLine(Screen(level));
        for (string line; !quit && (line = input.ReadLine()) != null;)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            int frames = 1;
            HashSet<KeyCode> keys = new HashSet<KeyCode>();
            // A mouse line sets only the move and runs one frame with no keys. Engine.Frame resets
            // the move at the end of that frame, so it never carries over.
            if (words.Length == 3 && words[0] == "mouse")
            {
                Input.mouse = new Vector2(float.Parse(words[1]), float.Parse(words[2]));
            }
            else
            {
                foreach (string word in words)
                {
                    // The last number on a line wins, so "W 10 20" holds W for 20 frames. "wait
                    // 200" runs 200 frames with no key held, and "0" runs none but still prints
                    // the screen.
                    if (int.TryParse(word, out int n)) frames = n;
                    else if (Enum.TryParse(word, true, out KeyCode key)) keys.Add(key);
                    else if (word != "wait") output.WriteLine("unknown key: " + word);
                }
            }
            // Each key goes down on the line's first frame and is held to its last.
            Input.held = keys;
            // This is a copy because Engine.Frame clears down after every frame, while held must
            // stay filled until the loop ends.
            Input.down = new HashSet<KeyCode>(keys);
            for (int i = 0; i < frames && !quit; i++)
            {
                Engine.Frame();
            }
            // All keys are released before printing, so a key is held only on lines that name it.
            Input.held = new HashSet<KeyCode>();
            output.WriteLine(Screen(level));
        }
        Application.quitting -= onQuit;
    }

    public static string Screen(Level level)
    {
        Transform player = level.player.transform;
        // Angles come back in 0 to 360, and Signed makes them whole and signed: a facing of 350
        // prints as -10. Pitch is read from the camera holder's local rotation, not the player's.
        string screen = $"player {player.position} facing {Signed(player.eulerAngles.y)} pitch {Signed(level.cameraHolder.localRotation.eulerAngles.x)}\n";
        if (level.dialogue.gameObject.activeSelf)
        {
            screen += $"dialogue {level.dialogue.nameText.text}: {level.dialogue.dialogueText.text}\n";
        }
        if (level.slideShow.gameObject.activeSelf)
        {
            screen += $"slide {Name(level.slideShow.slideImage.sprite)}\n";
        }
        Image fade = level.fade.GetComponent<Image>();
        return screen
            + "slots " + string.Join(", ", level.slots.Select(s => s.GetComponent<Image>()).Select(i => i.enabled ? Name(i.sprite) : "-")) + "\n"
            + "characters " + string.Join(", ", level.characters.Select(c => Name(c.GetComponent<SpriteRenderer>().sprite))) + "\n"
            + "altars " + string.Join(", ", level.altars.Select(a => a.headName + " " + Name(a.GetComponentInChildren<SpriteRenderer>()?.sprite))) + "\n"
            + $"gate left {Signed(level.leftDoor.eulerAngles.y)} right {Signed(level.rightDoor.eulerAngles.y)}\n"
            + (level.fade.activeSelf ? $"fade {fade.color.a:F2}\n" : "")
            + $"magnetic body {level.magneticBody.position}";
    }

    /// <summary>
    /// This uses Object's bool conversion, so a null sprite or one passed to Destroy prints "-",
    /// and any other sprite prints its texture's name.
    /// </summary>
    static string Name(Sprite sprite) => sprite ? sprite.texture.name : "-";

    // Degrees from -180 to 180, whole.
    static int Signed(float degrees) => (int)MathF.Round(degrees > 180 ? degrees - 360 : degrees);
}
