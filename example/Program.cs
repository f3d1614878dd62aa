// Does Unity's part: puts Explorer on a scene's controls, runs a frame a line of input.
using UnityEngine;
using UnityEngine.UI;

// Load gives an Explorer wired to new stub controls, which every later Frame call then drives.
Explorer explorer = Program.Load();
string line;
// Runs one frame per input line until ReadLine returns null at the end of input.
while ((line = Console.ReadLine()) != null)
{
    Console.WriteLine(Program.Frame(explorer, line));
}

public partial class Program
{
    public static Explorer Load() => new Explorer { mat = new Material(), redSlider = new Slider(), greenSlider = new Slider(), blueSlider = new Slider(), juliaToggle = new Toggle(), helpText = new Text() };

    // Words name keys held, or set red=V, green=V, blue=V, julia=on|off, mouse=X,Y.
    public static string Frame(Explorer explorer, string line)
    {
        List<KeyCode> keys = new();
        foreach (string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries))
        {
            // Splitting on both '=' and ',' turns mouse=200,450 into mouse, 200 and 450.
            string[] parts = word.Split('=', ',');
            switch (parts[0])
            {
                case "red": explorer.redSlider.value = float.Parse(parts[1]); break;
                case "green": explorer.greenSlider.value = float.Parse(parts[1]); break;
                case "blue": explorer.blueSlider.value = float.Parse(parts[1]); break;
                // Any value but on clears the toggle, including off.
                case "julia": explorer.juliaToggle.isOn = parts[1] == "on"; break;
                case "mouse": Input.mousePosition = new Vector2(float.Parse(parts[1]), float.Parse(parts[2])); break;
                // Any other word must be a KeyCode name such as LeftShift, or Enum.Parse throws.
                default: keys.Add(Enum.Parse<KeyCode>(word)); break;
            }
        }
        // Keys go to Input before the messages so that this frame's updates see them; an empty
        // line holds nothing and so releases every key.
        Input.Hold(keys.ToArray());
        explorer.SendMessage("FixedUpdate");
        explorer.SendMessage("Update");
        // hidden= is true once the help text's GameObject has been deactivated.
        return string.Join(" ", explorer.mat.values.Select(value => $"{value.Key}={value.Value}")) + " hidden=" + !explorer.helpText.gameObject.activeSelf;
    }
}
