/*
 * Turns each typed line into a command word and an argument, then drives the engine host with it.
 * Buttons and scrollbars are set through their components. Taps, holds and drags go through the
 * pointer and touch input, and each action then runs frames so the game can react. The pointer
 * field is shared between commands, so a hold presses wherever the last tap or drag left it. Input
 * that does not match a command, or names no usable object, prints one line and runs no frame.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The typed commands: each one sets the input, runs the frames it says and prints what the
/// game prints.
/// </summary>
public static class Commands
{
    /// <summary>
    /// Screen point used for taps when there is no main camera, and as the start of every drag; it
    /// is the middle of the 1280 x 720 screen the camera maps to.
    /// </summary>
    static readonly Vector2 centre = new Vector2(640, 360);
    static Vector2 pointer = centre;

    public static void run(string line)
    {
        // Only the first space separates the command from its argument, and the argument is split
        // again into words for the numeric commands. For example, "drag 30 -20 10" gives the
        // command drag and the numbers 30, -20 and 10.
        line = line.Trim();
        int space = line.IndexOf(' ');
        string command = space < 0 ? line : line.Substring(0, space);
        string argument = space < 0 ? "" : line.Substring(space + 1).Trim();
        string[] numbers = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float a = 0, b = 0, n = 0;
        // Parsing uses the invariant culture, so "0.5" reads the same in any locale; when the
        // first word is not a number, first is false and a stays 0.
        bool first = numbers.Length > 0 && float.TryParse(numbers[0], NumberStyles.Float, CultureInfo.InvariantCulture, out a);
        if (command == "")
        {
            return;
        }
        else if (command == "click" && argument != "")
        {
            click(argument);
        }
        else if (command == "tap" && argument != "")
        {
            tap(argument);
        }
        else if (command == "show" && argument != "")
        {
            show(argument);
        }
        else if (command == "scroll" && numbers.Length == 2
            && float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b))
        {
            // The scrollbar is named by the first word, so a name containing a space cannot be
            // scrolled; the second word is the new value.
            scroll(numbers[0], b);
        }
        else if (command == "hold" && numbers.Length == 1 && first)
        {
            // The count is truncated: "hold 2.7" keeps the pointer down for 2 frames, then
            // releases it for one more.
            press((int)a);
        }
        else if (command == "wait" && numbers.Length == 1 && first)
        {
            // Seconds become frames at 60 a second, rounded: "wait 0.5" runs 30 frames and "wait
            // 0.004" runs none.
            frames((int)Math.Round(a * 60));
        }
        else if (command == "drag" && numbers.Length == 3 && first
            && float.TryParse(numbers[1], NumberStyles.Float, CultureInfo.InvariantCulture, out b)
            && float.TryParse(numbers[2], NumberStyles.Float, CultureInfo.InvariantCulture, out n))
        {
            drag(a, b, (int)n);
        }
        else
        {
            // Also reached when a known command has missing or unparsable arguments, such as "hold
            // x" or "scroll bar".
            Console.WriteLine("unknown command: " + line);
        }
    }

    static void frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.frame();
        }
    }

    static GameObject active(string name)
    {
        // find can return an inactive object when no active one matches, so activeness is checked
        // here before any command acts on it.
        GameObject go = EngineHost.find(name);
        if (go == null || !go.activeInHierarchy)
        {
            Console.WriteLine("no active object named " + name);
            return null;
        }
        return go;
    }

    /// <summary>
    /// The control T of the active object NAME, else null with a line saying why.
    /// </summary>
    static T control<T>(string name, string kind) where T : Component
    {
        GameObject go = active(name);
        if (go == null)
        {
            return null;
        }
        T found = go.GetComponent<T>();
        if (found == null)
        {
            Console.WriteLine(name + " is not a " + kind);
        }
        return found;
    }

    static void click(string name)
    {
        Button button = control<Button>(name, "button");
        if (button == null)
        {
            return;
        }
        // The listeners are invoked directly, with no pointer input or raycast, and one frame then
        // lets the game respond.
        button.onClick.Invoke();
        frames(1);
    }

    static void scroll(string name, float value)
    {
        Scrollbar scrollbar = control<Scrollbar>(name, "scrollbar");
        if (scrollbar == null)
        {
            return;
        }
        scrollbar.value = value;
        frames(1);
    }

    static void tap(string name)
    {
        GameObject go = active(name);
        if (go == null)
        {
            return;
        }
        // The object's world position is projected through the main camera and the depth is
        // dropped. Without a main camera the tap lands on the screen centre.
        pointer = Camera.main == null ? centre : (Vector2)Camera.main.WorldToScreenPoint(go.transform.position);
        press(1);
    }

    /// <summary>
    /// The pointer held for count frames, then one frame released.
    /// </summary>
    static void press(int count)
    {
        // Input reads the button as newly down only on the first held frame. For example, press(3)
        // runs three held frames plus one release frame, four in all.
        EngineHost.setPointer(pointer, true);
        frames(count);
        EngineHost.setPointer(pointer, false);
        frames(1);
    }

    static void drag(float dx, float dy, int count)
    {
        // Touch and pointer are set together, so scripts that read either see the same gesture.
        // For "drag 100 0 5", frame 1 gives a Began touch at (640, 360). Frame 2 gives Moved at
        // (740, 360), frames 3 to 6 give Stationary, and frame 7 gives Ended. With a count of 0
        // the touch goes straight from Began to Ended. The pointer stays at the end point for
        // later holds.
        pointer = centre;
        EngineHost.setTouch(true, centre);
        EngineHost.setPointer(centre, true);
        frames(1);
        pointer = centre + new Vector2(dx, dy);
        EngineHost.setTouch(true, pointer);
        EngineHost.setPointer(pointer, true);
        frames(count);
        EngineHost.setTouch(false, pointer);
        EngineHost.setPointer(pointer, false);
        frames(1);
    }

    static void show(string name)
    {
        // Unlike the other commands, show also reports inactive objects.
        GameObject go = EngineHost.find(name);
        if (go == null)
        {
            Console.WriteLine("no object named " + name);
            return;
        }
        string line = name + ": active " + go.activeInHierarchy + ", position " + go.transform.position
            + ", euler " + go.transform.eulerAngles;
        // Each component the object has adds its own part to the line, with numbers to two
        // decimals, for example "bar: active True, position (...), euler (...), value 0.50".
        Text text = go.GetComponent<Text>();
        Image image = go.GetComponent<Image>();
        Slider slider = go.GetComponent<Slider>();
        Scrollbar scrollbar = go.GetComponent<Scrollbar>();
        AudioSource audio = go.GetComponent<AudioSource>();
        if (text != null)
        {
            line += ", text \"" + text.text + "\"";
        }
        if (image != null)
        {
            line += ", sprite " + (image.sprite == null ? "none" : image.sprite.name);
        }
        if (slider != null)
        {
            line += ", value " + slider.value.ToString("F2", CultureInfo.InvariantCulture);
        }
        if (scrollbar != null)
        {
            line += ", value " + scrollbar.value.ToString("F2", CultureInfo.InvariantCulture);
        }
        if (audio != null)
        {
            line += ", volume " + audio.volume.ToString("F2", CultureInfo.InvariantCulture);
        }
        Console.WriteLine(line);
    }
}
