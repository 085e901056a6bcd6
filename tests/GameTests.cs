/*
 * Plays the scenes through the Game host as a player would, calling click handlers by name, typing
 * into input fields and waiting game seconds, then checks the script's public fields, the current
 * scene and the sound counts. The engine's and the scripts' state is static, so the constructor,
 * which xUnit runs before each test, sets it back. AnswerRight works out the answer from the
 * question texts and clicks the square labelled with it, and PlayRounds chains nine such rounds up
 * to the next scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scripts' statics and the engine's state are shared: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    public GameTests()
    {
        Engine.Reset();
        // Engine.Reset clears only the engine's lists and clock, so the scripts' statics are set
        // back here; a range of 0 is what the squares replace with 1 and 99 when no options were
        // saved.
        SoundManager.instance = null;
        SoundManager.MusicState = SoundManager.SoundState = true;
        OptionsMinMaxScript.RandomMin = OptionsMinMaxScript.RandomMax = 0;
    }

    // A public field of the scene's script, as the screen shows it.
    static T Field<T>(string name) { return (T)Game.Script.GetType().GetField(name).GetValue(Game.Script); }

    static string Label(string button) { return Field<Button>(button).GetComponentInChildren<Text>().text; }

    static bool ShowsSprite(string image, string sprite)
    {
        return Field<Image>(image).enabled && Field<Image>(image).sprite == Field<Sprite>(sprite);
    }

    // Reads the question off the screen and clicks the square whose label is its answer.
    static int AnswerRight(int squares)
    {
        int num1 = int.Parse(Field<Text>("num1Text").text), step = int.Parse(Field<Text>("num2Text").text);
        string answer = (Field<Text>("PlusMinusText").text == "+" ? num1 + step : num1 - step).ToString();
        // For example num1Text 7, num2Text 2 and a minus give 5; Single fails the test unless
        // exactly one square is labelled 5.
        int square = Enumerable.Range(1, squares).Single(i => Label($"Button{i}Text") == answer);
        Game.Play($"SelButton{square}");
        return square;
    }

    static bool SquaresLocked(int squares)
    {
        // The squares' Button fields are named Button1Text, Button2Text and so on; true only when
        // none of them is interactable.
        return Enumerable.Range(1, squares).All(i => !Field<Button>($"Button{i}Text").interactable);
    }

    // Three right answers with each step, 1, 2 and 10, then the next scene.
    static void PlayRounds(int squares, string next)
    {
        // Step texts expected from the question in each round: three rounds with 1, three with 2,
        // three with 10.
        foreach (int step in new[] { 1, 1, 1, 2, 2, 2, 10, 10, 10 })
        {
            Assert.Equal(step.ToString(), Field<Text>("num2Text").text);
            // Score before this answer, to check that it rose by one once the round is over.
            int score = int.Parse(Field<Text>("ScoreTextFill").text);
            int square = AnswerRight(squares);
            Assert.True(ShowsSprite("RightWrongImg", "RightImg"));
            Assert.True(SquaresLocked(squares));
            // After the one second that Play runs, the character stands on the clicked square.
            Assert.Equal(Field<Button>($"Button{square}Text").transform.position, Field<Image>("Character").transform.position);
            // Four seconds let the round end: a new question, or the next scene once enough rounds
            // are won.
            Game.Play("wait 4");
            if (Game.Scene == next)
                return;
            Assert.Equal((score + 1).ToString(), Field<Text>("ScoreTextFill").text);
            Assert.False(SquaresLocked(squares) || Field<Image>("RightWrongImg").enabled);
        }
        Assert.Fail("still in " + Game.Scene);
    }

    [Fact]
    public void IntroShowsTheLogosAfterTheDelayThenAsksTheName()
    {
        Game.Start("Intro");
        var intro = (IntroScript)Game.Script;
        // Before any Start the logos are off; 2.5 seconds later both show, and after 5 seconds in
        // all the name scene loads.
        Assert.False(intro.LogoTORNETOR.enabled || intro.LogoRALNEVAN.enabled);
        Game.Play("wait 2.5");
        Assert.True(intro.LogoTORNETOR.enabled && intro.LogoRALNEVAN.enabled);
        Assert.Equal("Intro", Game.Scene);
        Game.Play("wait 2.5");
        Assert.Equal("insertName", Game.Scene);
    }

    [Fact]
    public void HangmanFillsTiagoAndHangsOnWrongLettersThenGoesOn()
    {
        Game.Start("insertName");
        var hangman = (insertNameScript)Game.Script;
        Game.Play("ButtonT");
        Assert.Equal("T", hangman.T.text);
        Assert.False(hangman.SelT.interactable);
        // Each wrong letter locks its button and moves the hangman one picture on, Hang1 to Hang4.
        foreach (var (letter, hang) in new[] { ("B", "Hang1"), ("C", "Hang2"), ("D", "Hang3"), ("E", "Hang4") })
        {
            Game.Play("Button" + letter);
            Assert.False(Field<Button>("Sel" + letter).interactable);
            Assert.True(ShowsSprite("Hang", hang));
        }
        foreach (string letter in new[] { "I", "A", "G", "O" })
            Game.Play("Button" + letter);
        Assert.Equal("TIAGO", hangman.T.text + hangman.I.text + hangman.A.text + hangman.G.text + hangman.O.text);
        Assert.True(ShowsSprite("RightWrong", "Right"));
        // Once the name is complete, the letter buttons are locked through their parent's
        // CanvasGroup.
        Assert.False(hangman.Buttons.GetComponent<CanvasGroup>().interactable);
        Game.Play("wait 2");
        Assert.Equal("FiveSquares", Game.Scene);
    }

    [Fact]
    public void HangmanFifthWrongLetterLosesAndGoesOn()
    {
        Game.Start("insertName");
        var hangman = (insertNameScript)Game.Script;
        foreach (string letter in new[] { "B", "C", "D", "E", "F" })
            Game.Play("Button" + letter);
        Assert.False(hangman.Hang.enabled);
        Assert.True(ShowsSprite("RightWrong", "Wrong"));
        Assert.False(hangman.Buttons.GetComponent<CanvasGroup>().interactable);
        Game.Play("wait 2");
        Assert.Equal("FiveSquares", Game.Scene);
    }

    [Fact]
    public void ThreeSquaresCountsOnInStepsThenFiveSquaresKeepsTheScore()
    {
        Game.Start("ThreeSquares");
        PlayRounds(3, "FiveSquares");
        // One right sound per round, nine in all, and the score of 9 carries into FiveSquares.
        Assert.Equal(9, SoundManager.instance.RightAnswerSource.plays);
        Assert.Equal("9", Field<Text>("ScoreTextFill").text);
    }

    [Fact]
    public void FiveSquaresCountsOnInStepsThenLabyrinth()
    {
        Game.Start("FiveSquares");
        PlayRounds(5, "Labyrinth");
    }

    [Theory]
    [InlineData("ThreeSquares", 3, 1)]
    [InlineData("FiveSquares", 5, 0)]
    public void SquaresWrongAnswerCostsOneMoreRightAnswer(string scene, int squares, int wrongSounds)
    {
        Game.Start(scene);
        // The middle square, 2 of 3 or 3 of 5, is the one these tests take as wrong.
        Game.Play($"SelButton{squares / 2 + 1}");
        Assert.True(ShowsSprite("RightWrongImg", "WrongImg"));
        Assert.False(SquaresLocked(squares));
        // ThreeSquares plays a wrong sound once; FiveSquares plays none.
        Assert.Equal(wrongSounds, SoundManager.instance.WrongAnswerSource.plays);
        // Three right answers in a row still leave the step at 1; only the fourth raises it to 2,
        // one more than in PlayRounds.
        foreach (string step in new[] { "1", "1", "1", "2" })
        {
            AnswerRight(squares);
            Game.Play("wait 4");
            Assert.Equal(step, Field<Text>("num2Text").text);
        }
    }

    [Fact]
    public void LabyrinthRightWayLeadsToMultiChoice()
    {
        Game.Start("Labyrinth");
        var labyrinth = (LabyrinthScript)Game.Script;
        Game.Play("SelButtonC");
        Assert.True(ShowsSprite("RightWrongImg", "RightImg"));
        Assert.False(labyrinth.ButtonA.interactable || labyrinth.ButtonB.interactable || labyrinth.ButtonC.interactable);
        Game.Play("wait 2");
        Assert.Equal("MultiChoice", Game.Scene);
    }

    [Fact]
    public void MultiChoiceRightAnswerEndsTheGame()
    {
        Game.Start("MultiChoice");
        var multiChoice = (MultiChoiceScript)Game.Script;
        Game.Play("SelButtonB");
        Assert.True(ShowsSprite("RightWrongImg", "RightImg"));
        Game.Play("wait 2");
        // Two seconds after the right answer the background becomes the end picture, the choices
        // and the sign go and TextInput holds the closing line checked below; the game quits 2.5
        // seconds later.
        Assert.Same(multiChoice.EndSprite, multiChoice.Background.sprite);
        Assert.False(multiChoice.ButtonA.gameObject.activeSelf || multiChoice.ButtonB.gameObject.activeSelf
            || multiChoice.ButtonC.gameObject.activeSelf || multiChoice.RightWrongImg.enabled);
        Assert.Equal("Esperamos que tenhas gostado!", multiChoice.TextInput.text);
        Assert.False(Application.quit);
        Game.Play("wait 2.5");
        Assert.True(Application.quit);
    }

    [Theory]
    [InlineData("Labyrinth", "A")]
    [InlineData("Labyrinth", "B")]
    [InlineData("MultiChoice", "A")]
    [InlineData("MultiChoice", "C")]
    public void WrongChoiceShowsWrongAndTheSceneStays(string scene, string button)
    {
        Game.Start(scene);
        Game.Play("SelButton" + button);
        Assert.True(ShowsSprite("RightWrongImg", "WrongImg"));
        Assert.Equal(Field<Button>("Button" + button).transform.position, Field<Image>("RightWrongImg").transform.position);
        Game.Play("wait 5");
        Assert.Equal(scene, Game.Scene);
        Assert.False(Application.quit);
    }

    // The first numbers that the ThreeSquares scene asks, over many loads.
    static SortedSet<int> FirstNumbers()
    {
        var seen = new SortedSet<int>();
        // Each load rebuilds the scene, so 200 loads sample its random first number.
        for (int i = 0; i < 200; i++)
        {
            Game.Play("load ThreeSquares");
            // Read after the load's single frame, before the new script's Start.
            seen.Add(int.Parse(Field<Text>("num1Text").text));
        }
        return seen;
    }

    [Theory]
    [InlineData("5", "6")]
    [InlineData("6", "5")]
    public void OptionsSetTheRangeOfTheFirstNumberMaxIncluded(string min, string max)
    {
        Game.Start("Options");
        MonoBehaviour options = Game.Script;
        Game.Play("MinValue=" + min);
        // Min and max are typed into the two InputFields; the swapped case, 6 then 5, must give
        // the same range.
        Game.Play("MaxValue=" + max);
        Game.Play("SaveChanges");
        Assert.Equal("Options", Game.Scene);
        Assert.NotSame(options, Game.Script);
        // Both 5 and 6 turn up, so the range includes its upper end either way round.
        Assert.Equal(new SortedSet<int> { 5, 6 }, FirstNumbers());
    }

    [Fact]
    public void OptionsSaveNothingWhenAFieldIsNoWholeNumber()
    {
        Game.Start("Options");
        Game.Play("MinValue=5");
        Game.Play("MaxValue=x");
        // An empty error: saving with x as max throws nothing, and the range stays unset at 0.
        Assert.Equal("", Game.Play("SaveChanges"));
        Assert.Equal((0, 0), (OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax));
    }

    [Fact]
    public void WithNoOptionsSavedTheSquaresTake1To99()
    {
        Game.Start("Menu");
        Assert.True(FirstNumbers().All(n => n >= 1 && n < 99));
        Assert.Equal((1, 99), (OptionsMinMaxScript.RandomMin, OptionsMinMaxScript.RandomMax));
    }

    [Fact]
    public void MuteSwapsTheMusicOnAndOffInEveryScene()
    {
        Game.Start("Menu");
        // The music state carries from scene to scene, so each load starts from what the last Mute
        // left.
        foreach (string scene in new[] { "insertName", "ThreeSquares", "FiveSquares", "Labyrinth", "MultiChoice", "Options" })
        {
            bool on = SoundManager.MusicState;
            Game.Play("load " + scene);
            // A new scene's music button already shows the sprite for the current state.
            Assert.Same(Field<Sprite>(on ? "Music" : "NoMusic"), Field<Button>("MusicButton").image.sprite);
            Game.Play("Mute");
            Assert.Same(Field<Sprite>(on ? "NoMusic" : "Music"), Field<Button>("MusicButton").image.sprite);
            // Mute leaves the source muted exactly when the music was on before.
            Assert.Equal(on, SoundManager.instance.musicSource.mute);
            Assert.NotEqual(on, SoundManager.MusicState);
        }
        Assert.True(SoundManager.instance.musicSource.isPlaying);
    }

    [Fact]
    public void MuteSoundSilencesTheAnswersSounds()
    {
        void Shows(string sprite) { Assert.Same(Field<Sprite>(sprite), Field<Button>("SoundButton").image.sprite); }
        void AnswerWrongThenRight(int sounds)
        {
            // Square 2 of 3 is the wrong answer, as in SquaresWrongAnswerCostsOneMoreRightAnswer,
            // so each call tries one wrong and one right answer.
            Game.Play("SelButton2");
            AnswerRight(3);
            Assert.Equal((sounds, sounds), (SoundManager.instance.RightAnswerSource.plays, SoundManager.instance.WrongAnswerSource.plays));
        }
        Game.Start("ThreeSquares");
        Game.Play("MuteSound");
        Shows("NoSound");
        // While muted, neither sound plays; the muted state and its sprite carry into FiveSquares.
        AnswerWrongThenRight(0);
        Game.Play("load FiveSquares");
        Shows("NoSound");
        Game.Play("MuteSound");
        Shows("Sound");
        Game.Play("load ThreeSquares");
        Shows("Sound");
        AnswerWrongThenRight(1);
    }

    [Theory]
    [InlineData("ThreeSquares")]
    [InlineData("FiveSquares")]
    public void ReturnToMenuLoadsTheMenu(string scene)
    {
        Game.Start(scene);
        Game.Play("returnToMenu");
        Assert.Equal("Menu", Game.Scene);
    }

    [Fact]
    public void OneSoundManagerLivesAcrossScenes()
    {
        Game.Start("Labyrinth");
        SoundManager first = SoundManager.instance;
        var second = (SoundManager)new GameObject("SoundManager").AddComponent(typeof(SoundManager));
        Engine.Awake();
        Game.Play("load MultiChoice");
        Assert.Same(first, SoundManager.instance);
        Assert.True(first);
        // After the load the second one counts as destroyed, while the first lives on.
        Assert.False(second);
    }
}
