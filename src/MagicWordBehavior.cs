/*
 * Animates each character by pulling its vertices along a cosine wave relative to their centre and
 * tinting them with a hue that cycles over time, with both offset by the character index.
 * ResetContext restores the base values, SetModifier can then override them from tag modifiers,
 * and ApplyEffectTo uses the result on each character.
 */
using Febucci.UI.Core;
using UnityEngine;
using UnityEngine.Scripting;

namespace Febucci.UI.Effects
{
    [Preserve]
    [CreateAssetMenu(menuName = "Text Animator/Animations/Behaviors/MagicWord", fileName = "MagicWord Behavior")]
    [EffectInfo("magicWord", EffectCategory.Behaviors)]
    public sealed class MagicWordBehavior : BehaviorScriptableBase
    {
        [EmissionCurveProperty] public EmissionCurve emissionCurve = new EmissionCurve();
        
        public float baseAmplitude = 1.5f;
        public float baseFrequency = 4f;
        public float baseWaveSize = 0.2f;

        /// <summary>
        /// Working values for the current text, set from the base fields by ResetContext and
        /// SetModifier.
        /// </summary>
        float amplitude, frequency, waveSize;
        float timePassed;

        public TimeMode timeMode = new TimeMode(syncTimeWithTypewriter: true); 
        
        float timeSpeed;

        public override void ResetContext(TAnimCore animator)
        {
            timeSpeed = 1;
            // Stored as one minus the amplitude: the default 1.5 gives -0.5, so the lerp factor
            // swings between 0 and -0.5 and pushes vertices outward past their rest positions.
            this.amplitude = baseAmplitude * -1 + 1;
            this.frequency = baseFrequency;
            this.waveSize = baseWaveSize;
        }

        public override void SetModifier(ModifierInfo modifier)
        {
            switch (modifier.name)
            {
                // Modifier names other than these three are ignored.
                case "a":
                    // The modifier scales the base amplitude before the inversion, so a value of 2
                    // gives 1.5*2*-1+1 = -2.
                    amplitude = baseAmplitude * modifier.value * -1 + 1;
                    break;
                case "f":
                    frequency = baseFrequency * modifier.value;
                    break;
                case "w":
                    waveSize = baseWaveSize * modifier.value;
                    break;
            }
        }

        Color32 temp;
        public override void ApplyEffectTo(ref CharacterData character, TAnimCore animator)
        {          
            timePassed = timeMode.GetTime(animator.time.timeSinceStart * timeSpeed, character.passedTime * timeSpeed, character.index);

            // A negative time leaves the character unchanged.
            if (timePassed < 0) return;

            //lerping between middle pos and animated pos
            TextUtilities.LerpUnclamped(character.current.positions,
                TextUtilities.GetMiddlePos(character.current.positions),
                ((Mathf.Cos(timePassed * frequency + character.index * waveSize) + 1) / 2) * amplitude);

            //Rainbow effect
            for (byte i = 0; i < 4; i++)
            {
                // PingPong bounces the hue between 0 and 1, using the same phase as the wave so
                // colour and motion stay in step.
                temp = (Color32)Color.HSVToRGB(Mathf.PingPong(timePassed * frequency + character.index * waveSize, 1f), 0.6f, 1f, true);
                // The vertex's alpha is kept.
                temp.a = character.current.colors[i].a;
                character.current.colors[i] = temp;
            }
        }

        public override float GetMaxDuration() => emissionCurve.GetMaxDuration();

        public override bool CanApplyEffectTo(CharacterData character, TAnimCore animator)
        {
            return true;
        }

    }
}
