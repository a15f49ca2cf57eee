/*
 * Reads a text, a time and name=value modifiers from the command line, applies the effect to one
 * unit quad per letter, and prints each letter's corners and first colour.
 */
using Febucci.UI.Core;
using Febucci.UI.Effects;
using UnityEngine;

var time = float.Parse(args[1]);
var animator = new TAnimCore(new(time));
var effect = new MagicWordBehavior();
effect.ResetContext(animator);
foreach (var modifier in args[2..])
{
    var parts = modifier.Split('=');
    effect.SetModifier(new(parts[0], float.Parse(parts[1])));
}
var white = new Color32(255, 255, 255, 255);
for (int i = 0; i < args[0].Length; i++)
{
    // Letter i sits at x = i to i + 1 and has 0.1 × i less passed time, so with time 0.2 the
    // fourth letter gets -0.1.
    var character = new CharacterData(i, time - 0.1f * i, new([new(i, 0, 0), new(i, 1, 0), new(i + 1, 1, 0), new(i + 1, 0, 0)], [white, white, white, white]));
    if (effect.CanApplyEffectTo(character, animator))
        effect.ApplyEffectTo(ref character, animator);
    Console.WriteLine($"{args[0][i]} {string.Join(" ", character.current.positions)} {character.current.colors[0]}");
}
