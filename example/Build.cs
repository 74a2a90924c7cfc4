/*
 * Static helpers that create and wire GameObjects for the two scene builders, most returning what
 * they made so calls chain. Obj makes, tags and parents an object, At places it, and Add attaches
 * a component; the UI, sound and trigger helpers all build on those three. Sprites and clips carry
 * only a name and, for clips, a length.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The shapes the two scenes repeat. Art is a blank placeholder: a named sprite or clip.</summary>
    static class Build
    {
        public static GameObject Obj(string name, Transform parent = null, bool active = true, string tag = "Untagged")
        {
            var g = new GameObject(name) { tag = tag };
            // worldPositionStays is false, so local coordinates are kept as given; a null parent
            // leaves the object at the root.
            g.transform.SetParent(parent, false);
            g.SetActive(active);
            return g;
        }

        public static GameObject At(this GameObject g, float x, float y, float z, float yaw = 0)
        {
            g.transform.position = new Vector3(x, y, z);
            // The rotation is yaw only, in degrees about y, and replaces any earlier rotation; the
            // position is in world space even under a parent.
            g.transform.rotation = Quaternion.Euler(0, yaw, 0);
            return g;
        }

        public static T Add<T>(this GameObject g) where T : Component, new() => g.AddComponent<T>();

        public static Sprite Art(string name) => new Sprite { name = name };

        public static AudioClip Clip(string name, float length = 2) => new AudioClip { name = name, length = length };

        /// <summary>
        /// Each call adds another AudioSource with its own new clip, so one object can carry
        /// several.
        /// </summary>
        public static AudioSource Sound(this GameObject g, string clip, float length = 2)
        {
            var s = g.Add<AudioSource>();
            s.clip = Clip(clip, length);
            return s;
        }

        public static Text Label(string name, Transform parent, string text = "")
        {
            var t = Obj(name, parent).Add<Text>();
            t.text = text;
            return t;
        }

        public static Image Picture(string name, Transform parent, Sprite sprite = null, string tag = "Untagged")
        {
            var i = Obj(name, parent, tag: tag).Add<Image>();
            i.sprite = sprite;
            return i;
        }

        public static Slider Bar(string name, Transform parent, float max, System.Action changed, float start = 0)
        {
            var s = Obj(name, parent).Add<Slider>();
            s.maxValue = max;
            s.value = start;
            // The start value is set before the listener is added, so building the slider never
            // calls changed; later changes call it without passing the value.
            s.onValueChanged.AddListener(v => changed());
            return s;
        }

        /// <summary>The music and sound tabs of a settings panel: radio buttons, sliders and symbols.</summary>
        public static (Image, Image, GameObject, GameObject, GameObject, GameObject) SoundSettings(Transform parent, Sprite on, System.Action music, System.Action sound) =>
            (Picture("MusicButton", parent), Picture("SoundButton", parent), Bar("MusicSlider", parent, 1, music, 1).gameObject, Bar("SoundSlider", parent, 1, sound, 1).gameObject,
             Picture("MusicSymbol", parent, on).gameObject, Picture("SoundSymbol", parent, on).gameObject);

        /// <summary>
        /// Names are numbered from 1: Many("Waypoint", 2, p) gives "Waypoint 1" and "Waypoint 2". A
        /// count of 0 gives an empty array.
        /// </summary>
        public static GameObject[] Many(string name, int count, Transform parent, bool active = true) =>
            Enumerable.Range(1, count).Select(i => Obj(name + " " + i, parent, active)).ToArray();

        /// <summary>A trigger box across the line, with the mesh that marks it in the editor.</summary>
        public static GameObject Box(string name, Transform parent, float x, float z, float width = 12, float depth = 10)
        {
            // Boxes sit at the track height 50.9, the same as Driving.Y, and are 10 high. Width
            // runs along x and depth along z, both centred on the given point.
            var g = Obj(name, parent).At(x, 50.9f, z);
            var box = g.Add<BoxCollider>();
            box.isTrigger = true;
            box.size = new Vector3(width, 10, depth);
            g.Add<MeshRenderer>();
            return g;
        }
    }
}
