// Stand-in for the Unity engine, not the engine itself: values, blank named assets and the
// immediate-mode GUI, with only the members that the garage scripts call.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() =>
            string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

        public override string ToString() => x + "," + y + "," + width + "," + height;
    }

    /// <summary>A blank placeholder for the art.</summary>
    public class Texture : Object
    {
        public Texture(string name) => this.name = name;
    }

    /// <summary>A blank placeholder for the sound.</summary>
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    /// <summary>A blank placeholder: styles are named by string and drawn alike.</summary>
    public class GUISkin : Object
    {
        public GUISkin(string name) => this.name = name;
    }

    public class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Shader shader;

        public float GetFloat(string name) => properties.TryGetValue(name, out var value) && value is float f ? f : 0;
        public void SetFloat(string name, float value) => properties[name] = value;
        public void SetTexture(string name, Texture value) => properties[name] = value;

        public override string ToString() =>
            string.Join(" ", properties.Select(p => p.Key + "=" + (p.Value ?? "null")).Prepend(shader?.name ?? "null"));
    }

    /// <summary>
    /// One pass a frame. The click point that the host sets is taken by the first Button or slider
    /// drawn whose rect holds it; every control drawn is recorded for the host.
    /// </summary>
    public static class GUI
    {
        public static GUISkin skin;
        public static (float x, float y)? Click;
        public static readonly List<(string kind, Rect rect, string text)> Drawn = new List<(string, Rect, string)>();

        public static bool Button(Rect position, string text) => Pressed(position, text);
        public static bool Button(Rect position, string text, string style) => Pressed(position, text);
        public static bool Button(Rect position, Texture image) => Pressed(position, image?.name);

        public static void Box(Rect position, string text) => Drawn.Add(("Box", position, text));
        public static void Box(Rect position, string text, string style) => Box(position, text);
        public static void Box(Rect position, Texture image) => Box(position, image?.name);

        public static void Label(Rect position, string text) => Drawn.Add(("Label", position, text));

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            if (Click is (float x, _) && Takes(position))
                value = leftValue + (rightValue - leftValue) * (x - position.x) / position.width;
            Drawn.Add(("Slider", position, value.ToString()));
            return value;
        }

        static bool Pressed(Rect position, string text)
        {
            Drawn.Add(("Button", position, text));
            return Takes(position);
        }

        static bool Takes(Rect position)
        {
            if (!(Click is (float x, float y) && position.Contains(x, y))) return false;
            Click = null;
            return true;
        }
    }
}
