// Stand-in for the plug-in's animator core: only the members that the effect calls.
using System.Numerics;
using UnityEngine;

namespace Febucci.UI.Core
{
    public abstract class BehaviorScriptableBase
    {
        public abstract void ResetContext(TAnimCore animator);
        public abstract void SetModifier(ModifierInfo modifier);
        public abstract void ApplyEffectTo(ref CharacterData character, TAnimCore animator);
        public abstract float GetMaxDuration();
        public abstract bool CanApplyEffectTo(CharacterData character, TAnimCore animator);
    }

    public record struct AnimatorTime(float timeSinceStart);

    public record TAnimCore(AnimatorTime time);

    /// <summary>
    /// Positions here are System.Numerics vectors, while the plug-in uses UnityEngine.Vector3.
    /// </summary>
    public record struct CharacterMesh(Vector3[] positions, Color32[] colors);

    public record struct CharacterData(int index, float passedTime, CharacterMesh current);

    public record struct ModifierInfo(string name, float value);

    public record struct TimeMode(bool syncTimeWithTypewriter)
    {
        public float GetTime(float animatorTime, float characterTime, int index) => syncTimeWithTypewriter ? characterTime : animatorTime;
    }

    public class EmissionCurve
    {
        public float duration;

        public float GetMaxDuration() => duration;
    }

    public class EmissionCurvePropertyAttribute : Attribute;

    public enum EffectCategory { Behaviors }

    public class EffectInfoAttribute : Attribute
    {
        public EffectInfoAttribute(string tag, EffectCategory category) { }
    }

    public static class TextUtilities
    {
        public static Vector3 GetMiddlePos(Vector3[] vertices) => (vertices[0] + vertices[1] + vertices[2] + vertices[3]) / 4;

        public static void LerpUnclamped(Vector3[] vertices, Vector3 target, float t)
        {
            for (int i = 0; i < vertices.Length; i++)
                vertices[i] = Vector3.Lerp(vertices[i], target, t);
        }
    }
}
