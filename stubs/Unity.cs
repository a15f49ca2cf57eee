// Stand-in for the Unity engine: only the members that the effect calls.
namespace UnityEngine
{
    public class CreateAssetMenuAttribute : Attribute
    {
        public string menuName, fileName;
    }

    public record struct Color32(byte r, byte g, byte b, byte a);

    public record struct Color(float r, float g, float b, float a)
    {
        /// <summary>
        /// The hdr argument is ignored and nothing is clamped, whereas Unity clamps to 0..1 when
        /// hdr is false.
        /// </summary>
        public static Color HSVToRGB(float H, float S, float V, bool hdr)
        {
            float Channel(float n)
            {
                var k = (n + H * 6) % 6;
                return V - V * S * Math.Clamp(Math.Min(k, 4 - k), 0, 1);
            }
            return new Color(Channel(5), Channel(3), Channel(1), 1);
        }

        static byte Byte(float v) => (byte)MathF.Round(v * 255);

        public static explicit operator Color32(Color c) => new(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));
    }

    public static class Mathf
    {
        public static float Cos(float f) => MathF.Cos(f);

        public static float PingPong(float t, float length) => length - Math.Abs(t - MathF.Floor(t / (2 * length)) * 2 * length - length);
    }
}

namespace UnityEngine.Scripting
{
    public class PreserveAttribute : Attribute;
}
