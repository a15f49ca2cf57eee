/*
 * Checks MagicWordBehavior on one unit quad painted in a translucent grey, covering default
 * output, modifiers and not-yet-shown letters. The helper skips CanApplyEffectTo and calls
 * ApplyEffectTo directly.
 */
using Febucci.UI.Core;
using Febucci.UI.Effects;
using UnityEngine;
using Xunit;

public class MagicWordBehaviorTests
{
    static readonly Color32 Grey = new(9, 9, 9, 40);

    static CharacterMesh Apply(float time, int index, float passedTime, params string[] modifiers)
    {
        var animator = new TAnimCore(new(time));
        var effect = new MagicWordBehavior();
        effect.ResetContext(animator);
        foreach (var modifier in modifiers)
            effect.SetModifier(new(modifier[..1], float.Parse(modifier[2..])));
        var character = new CharacterData(index, passedTime, new([new(0, 0, 0), new(0, 1, 0), new(1, 1, 0), new(1, 0, 0)], [Grey, Grey, Grey, Grey]));
        effect.ApplyEffectTo(ref character, animator);
        return character.current;
    }

    [Fact]
    public void DefaultsPushOutByHalfAndPaintHueZero()
    {
        var mesh = Apply(0, 0, 0);
        // The corner (0,0) ends at (-0.25,-0.25), half its offset beyond the quad's middle
        // (0.5,0.5). The grey's alpha 40 is kept in the new colour.
        Assert.Equal(new(-0.25f, -0.25f, 0), mesh.positions[0]);
        Assert.All(mesh.colors, c => Assert.Equal(new(255, 102, 102, 40), c));
        Assert.Equivalent(mesh, Apply(0.1f, 0, 0));
    }

    [Fact]
    public void ModifiersTakeEffect()
    {
        Assert.All(Apply(3, 5, 3, "a=0", "f=0", "w=0").positions, p => Assert.Equal(new(0.5f, 0.5f, 0), p));
        // With a=2 the same corner lands at (-1,-1), four times the default offset. The unknown
        // name z leaves positions unchanged.
        Assert.Equal(new(-1, -1, 0), Apply(0, 0, 0, "a=2").positions[0]);
        Assert.Equal(Apply(0.3f, 2, 0.1f).positions, Apply(0.3f, 2, 0.1f, "z=7").positions);
    }

    [Fact]
    public void LetterNotYetShownIsLeftAlone()
    {
        // A negative passed time leaves both positions and colours untouched.
        var mesh = Apply(0.2f, 3, -0.1f);
        Assert.Equal(new(0, 0, 0), mesh.positions[0]);
        Assert.Equal(Grey, mesh.colors[0]);
    }
}
