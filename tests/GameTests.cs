using UnityEngine;
using Xunit;

// The scripts' statics and the engine's state are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        SoundManager.instance = null;
        SoundManager.MusicState = SoundManager.SoundState = true;
        OptionsMinMaxScript.RandomMin = OptionsMinMaxScript.RandomMax = 0;
    }

    [Fact]
    public void IntroShowsTheLogosAfterTheDelayThenAsksTheName()
    {
        Game.Start("Intro");
        var intro = (IntroScript)Game.Script;
        Assert.False(intro.LogoTORNETOR.enabled || intro.LogoRALNEVAN.enabled);
        Game.Play("wait 2.5");
        Assert.True(intro.LogoTORNETOR.enabled && intro.LogoRALNEVAN.enabled);
        Assert.Equal("Intro", Game.Scene);
        Game.Play("wait 2.5");
        Assert.Equal("insertName", Game.Scene);
    }
}
