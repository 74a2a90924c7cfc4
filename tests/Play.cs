using System;
using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>What a player does: typed commands on a scene that the example builds.</summary>
    static class Play
    {
        static readonly string folder = Path.Combine(Path.GetTempPath(), "train-game-tests");

        /// <summary>Starts a scene on fresh PlayerPrefs that hold only the given values.</summary>
        public static void Start(string scene, params (string key, object value)[] prefs)
        {
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("PLAYER_LOG", Path.Combine(folder, "Player.log"));
            string file = Path.Combine(folder, "PlayerPrefs.txt");
            File.WriteAllLines(file, prefs.Select(p => $"{p.key}\t{(p.value is int ? "int" : p.value is float ? "float" : "string")}\t{System.Convert.ToString(p.value, System.Globalization.CultureInfo.InvariantCulture)}"));
            Program.Register();
            Host.Start(scene, file);
        }

        /// <summary>Starts a career journey with its default engine 3 and coach train 2, one frame in.</summary>
        public static void Journey(int journey, int reversed = 0, params (string, object)[] more)
        {
            Start("Howrah to Lucknow", more.Concat(new (string, object)[] { ("SELECTED_JOURNEY", journey), ("REVERSE_JOURNEY", reversed), ("DEFAULT_SELECT_ENGINE", 3), ("DEFAULT_COACH_TRAIN_SELECT", 2) }).ToArray());
            Do("wait 0.02");
        }

        public static string Do(params string[] lines)
        {
            var output = new StringWriter();
            foreach (var line in lines) Program.Execute(line, output);
            return output.ToString();
        }

        public static GameObject Engine => GameObject.FindWithTag("player_engine");
        public static float Z => Engine.transform.position.z;
        public static float Speed => Engine.GetComponent<Rigidbody>().velocity.magnitude;
        public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
        public static string Text(string name) => Get<Text>(name).text;
        public static bool Active(string name) => GameObject.Find(name) != null;

        /// <summary>Waits until the condition holds, at most the given seconds.</summary>
        public static void Until(Func<bool> condition, float seconds = 60)
        {
            for (float t = 0; t < seconds && !condition(); t += 0.1f) Do("wait 0.1");
        }

        /// <summary>Throttle up and wait until the engine passes z (either way along the line).</summary>
        public static void DriveTo(float z, float throttle = 25)
        {
            float from = Z;
            Do("slide Throttle " + throttle);
            Until(() => (Z - z) * (from - z) <= 0, 300);
        }

        /// <summary>Holds the brake until the train stands still.</summary>
        public static void Stop()
        {
            Do("click Speed Controller PowerBreakbuttonDown");
            Until(() => Speed == 0);
            Do("click Speed Controller PowerBreakbuttonUp");
        }
    }
}
