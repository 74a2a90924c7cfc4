/*
 * Drives the two built scenes from a console. Register lists them in build order; Main starts the
 * named scene, runs one frame and then passes each typed line to Execute until the host quits or
 * input ends. Execute finds objects by name through GameObject.Find and acts on them by
 * reflection, slider value, key press or elapsed time, writing any problem to the given writer.
 * Show prints the active scene, the canvas panels and widgets, the cameras and the playing sounds.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The host's part: registers the two scenes in build order, starts one ("MainMenu" unless
    /// another is named) on the saved PlayerPrefs and plays it from typed commands, one a line.
    /// </summary>
    public static class Program
    {
        public static void Register()
        {
            // Registration happens once; a later call finds the list filled and adds nothing, so
            // the scenes are never listed twice.
            if (Host.scenes.Count > 0) return;
            // List order is the build order: MainMenu is index 0 and the driving scene index 1.
            Host.scenes.Add(("MainMenu", MainMenu.Build));
            Host.scenes.Add(("Howrah to Lucknow", Driving.Build));
        }

        public static void Main(string[] args)
        {
            Register();
            // The first argument names the scene; without one the menu starts.
            string scene = args.Length > 0 ? args[0] : "MainMenu";
            if (Host.SceneIndex(scene) < 0)
            {
                Console.WriteLine("no scene " + scene);
                return;
            }
            Host.Start(scene);
            // One frame runs before the first command is read.
            Host.Frame();
            string line;
            // Reading stops at end of input or once the host reports quit.
            while (!Host.quit && (line = Console.ReadLine()) != null)
                Execute(line, Console.Out);
        }

        /// <summary>Runs one typed command: click, slide, key, wait or show.</summary>
        public static void Execute(string line, TextWriter output)
        {
            // Runs of spaces collapse, and a blank line does nothing.
            var words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return;
            // object names may hold spaces: the method, value or key is the last word
            string last = words[^1], name = string.Join(" ", words.Skip(1).Take(words.Length - 2));
            switch (words[0])
            {
                case "click":
                    // A trailing integer counts as an argument only when there are at least four
                    // words. For example, "click Level Select 3" calls Select(3) on "Level", while
                    // "click Button 3" looks for a method named 3.
                    bool numbered = int.TryParse(last, out int number) && words.Length > 3;
                    string method = numbered ? words[^2] : last;
                    if (numbered) name = string.Join(" ", words.Skip(1).Take(words.Length - 3));
                    var target = GameObject.Find(name);
                    // Checks the object's behaviours in order and calls the first with a public
                    // method of that name that takes either one int or nothing; an exception
                    // thrown inside is reported by its inner message.
                    var call = target?.GetComponents<MonoBehaviour>()
                        .Select(b => (b, m: b.GetType().GetMethod(method, numbered ? new[] { typeof(int) } : Type.EmptyTypes))).FirstOrDefault(c => c.m != null);
                    if (target == null) output.WriteLine("no active object " + name);
                    else if (call?.m == null) output.WriteLine(name + " has no method " + method);
                    else
                        try { call.Value.m.Invoke(call.Value.b, numbered ? new object[] { number } : null); }
                        catch (System.Reflection.TargetInvocationException e) { output.WriteLine(method + " failed: " + e.InnerException.Message); }
                    break;
                case "slide":
                    // GameObject.Find returns only active objects; a disabled slider is reported
                    // rather than set.
                    var slider = GameObject.Find(name)?.GetComponent<Slider>();
                    // The value is read with a dot as the decimal separator, whatever the system
                    // culture; setting it fires the slider's change event, so a slider made by
                    // Build.Bar calls its callback.
                    if (slider == null) output.WriteLine("no active slider " + name);
                    else if (!slider.enabled) output.WriteLine(name + " is disabled");
                    else slider.value = float.Parse(last, System.Globalization.CultureInfo.InvariantCulture);
                    break;
                case "key":
                    // Key names are parsed as KeyCode names, case-sensitive, and each press is
                    // followed by one frame.
                    if (!Enum.TryParse(last, out KeyCode key)) output.WriteLine("no key " + last);
                    else
                    {
                        Host.Press(key);
                        Host.Frame();
                    }
                    break;
                case "wait":
                    // The last word is a number of seconds, read with a dot as the decimal
                    // separator, and is passed to Host.Run.
                    Host.Run(float.Parse(last, System.Globalization.CultureInfo.InvariantCulture));
                    break;
                case "show":
                    Show(output);
                    break;
                default:
                    output.WriteLine("unknown command " + words[0]);
                    break;
            }
        }

        static void Show(TextWriter output)
        {
            // Lists the canvas children that are themselves active as panels, then every Text,
            // Image and Slider on active objects under the canvas. An image's fill is shown only
            // when it is below 1; a fill of 0 prints " fill 0".
            output.WriteLine("scene: " + UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            var canvas = GameObject.Find("Canvas");
            if (canvas != null)
            {
                output.WriteLine("panels: " + string.Join(", ", Enumerable.Range(0, canvas.transform.childCount).Select(canvas.transform.GetChild).Where(t => t.gameObject.activeSelf).Select(t => t.name)));
                foreach (var c in canvas.GetComponentsInChildren<Behaviour>())
                    if (c is Text t) output.WriteLine($"  {t.name}: \"{t.text}\"");
                    else if (c is Image i) output.WriteLine($"  {i.name}: {(i.enabled ? "shown" : "hidden")} {i.sprite?.name}{(i.fillAmount < 1 ? $" fill {i.fillAmount:0.###}" : "")}");
                    else if (c is Slider s) output.WriteLine($"  {s.name}: {s.value:0.##} of {s.maxValue:0.##}");
            }
            // Only cameras that are active and enabled are listed, and only sounds that are
            // playing, each with its clip name and volume.
            var cameras = Host.All<Camera>().Where(c => c.isActiveAndEnabled).Select(c => c.name);
            output.WriteLine("cameras: " + string.Join(", ", cameras));
            var sounds = Host.All<AudioSource>().Where(a => a.isPlaying).Select(a => $"{a.clip?.name} {a.volume:0.##}");
            output.WriteLine($"sounds (listener {AudioListener.volume:0.##}{(AudioListener.pause ? ", paused" : "")}): " + string.Join(", ", sounds));
        }
    }
}
