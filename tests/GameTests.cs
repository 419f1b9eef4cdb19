//the game's jobs and the rules they rest on, played through the example's scenes
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test captures output into its own
    /// writer.
    /// </summary>
    private readonly StringWriter console = new StringWriter();

    /// <summary>
    /// Engine, Input and Time are static and shared by all tests, which is why parallel runs are
    /// off; Scenes.Load destroys the previous test's objects, while Time.time carries on from the
    /// last test.
    /// </summary>
    private void Play(string scene, params string[] steps)
    {
        Console.SetOut(console);
        Scenes.Load(scene);
        Array.ForEach(steps, Host.Step);
    }

    /// <summary>
    /// Null both after an object is destroyed and removed and before a new one leaves
    /// Engine.pending.
    /// </summary>
    private static GameObject Obj(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
    private static Animator Anim(string name) => Obj(name).GetComponent<Animator>();
    private static DialogueManager Dialogue => UnityEngine.Object.FindObjectOfType<DialogueManager>();
    private static ObservationManager Observation => UnityEngine.Object.FindObjectOfType<ObservationManager>();
    private static List<string> Inventory => UnityEngine.Object.FindObjectOfType<PlayerInv>().inventory;

    [Fact]
    public void SpaceOnTheTitleFadesOutAndLoadsMainAfterTimeToStart()
    {
        // "space 1.9" is 114 frames with space only on the first; the scene is still Title then
        // and Main 0.2 s later.
        Play("Title", "space 1.9");
        Assert.True(Anim("title").GetBool("FadeOut") && Anim("music").GetBool("fadeAudio"));
        Assert.Equal("Title", Engine.scene);
        Host.Step("0.2");
        Assert.Equal("Main", Engine.scene);
    }

    [Fact]
    public void TitleMusicStartsAfterSecondsTilMusic()
    {
        Play("Title", "0.9");
        Assert.DoesNotContain("title music", console.ToString());
        Host.Step("0.2");
        Assert.Contains("sound: title music", console.ToString());
    }

    [Fact]
    public void PlayerWalksWithTheArrows()
    {
        // The player starts at the origin; one second of left must take it past x = -1 and turn
        // its x scale negative.
        Play("Main", "left 1");
        Assert.True(Obj("player").transform.position.x < -1f && Obj("player").transform.localScale.x < 0f);
        Assert.True(Anim("player").GetBool("moving"));
        Host.Step("up 0.5");
        Assert.True(Anim("player").GetBool("facingUp"));
        // A step with no arrow words sets both axes to 0, which must stop the walk.
        Host.Step("0.1");
        Assert.False(Anim("player").GetBool("moving"));
    }

    [Fact]
    public void TalkingToACharacterTypesEachSentenceThenGivesItsItem()
    {
        // One second right leaves the player near Ana at (2, 0), and the next step's space opens
        // her dialogue.
        Play("Main", "right 1", "space");
        Assert.Contains("sound: Ana talking", console.ToString());
        Assert.True(Dialogue.animator.GetBool("IsOpen"));
        Assert.Equal("Ana: Hello.", Dialogue.nameText.text + ": " + Dialogue.dialogueText.text);
        // "space 0.1" is six frames: the second sentence is typed only partway, fewer than five
        // characters, and the following second completes it.
        Host.Step("space 0.1");
        Assert.True(Dialogue.dialogueText.text.Length < 5 && "Take this key.".StartsWith(Dialogue.dialogueText.text));
        Host.Step("1");
        Assert.Equal("Take this key.", Dialogue.dialogueText.text);
        Host.Step("space");
        Assert.False(Dialogue.animator.GetBool("IsOpen"));
        Assert.Equal(new[] { "key" }, Inventory);
    }

    [Fact]
    public void TalkingToACharacterThatTriggersAppearanceShowsItsObject()
    {
        // Diagonal steps toward Cy at (-2, -2); the mirror stays inactive until Cy is talked to.
        Play("Main", "down left 1");
        Assert.False(Obj("mirror").activeSelf);
        Host.Step("space");
        Assert.True(Obj("mirror").activeSelf);
    }

    [Fact]
    public void LookingAtAnObjectShowsItsObservationAndGivesItsItem()
    {
        Play("Main", "down 1", "space 1");
        Assert.True(Observation.animator.GetBool("IsOpen"));
        Assert.Equal("An old sign.", Observation.dialogueText.text);
        Assert.Contains("map", Inventory);
        Host.Step("space 1");
        Assert.Equal("It shows a map.", Observation.dialogueText.text);
        Host.Step("space");
        Assert.False(Observation.animator.GetBool("IsOpen"));
    }

    [Fact]
    public void WalkingIntoCollectiblesPicksThemUp()
    {
        // "right 3" walks through the umbrella at x = 4, which is destroyed and removed, so Obj
        // finds nothing; "left 5.5" then crosses to the sandals at x = -4.
        Play("Main", "right 3");
        Assert.Equal(new[] { "umbrella" }, Inventory);
        Assert.Contains("sound: umbrella pickup", console.ToString());
        Assert.Null(Obj("umbrella"));
        Host.Step("left 5.5");
        Assert.Equal(new[] { "umbrella", "sandals" }, Inventory);
        Assert.StartsWith("Sand", Observation.dialogueText.text);
    }

    [Fact]
    public void TheMirrorThinsTheFog()
    {
        // Down-left to Cy, two spaces to get the mirror shown, then down-left again onto the
        // mirror at (-3, -3).
        Play("Main", "down left 1", "space", "space", "down left 1");
        Assert.Contains("mirror", Inventory);
        Color fog = Obj("fog").GetComponent<ParticleSystem>().main.startColor.color;
        // The fog starts at (0.8, 0.8, 0.9, 1); holding the mirror keeps blue and drops alpha to
        // 0.75.
        Assert.Equal((0.9f, 0.75f), (fog.b, fog.a));
    }

    [Fact]
    public void ACharacterIsReplacedOnceThePlayerHoldsItsItem()
    {
        // The "0" step runs one frame (Math.Max in Step), which lets Dee's copy leave
        // Engine.pending so Obj can find it.
        Play("Main", "right 3", "0");
        Assert.Null(Obj("Dee"));
        Assert.Equal(new Vector2(2f, -2f), (Vector2)Obj("Dee(Clone)").transform.position);
        Array.ForEach(new[] { "left 1.6", "down 1", "space" }, Host.Step);
        // "Dee", not "Dee(Clone)": the copy shares the prefab's dialogue, built with the prefab's
        // name.
        Assert.Equal("Dee", Dialogue.nameText.text);
    }

    [Fact]
    public void CreaturesFleeFacingAwayAndWalkBackOnceThePlayerIsFar()
    {
        // Walking up toward the cat at (0, 4) must push it above y = 4.1.
        Play("Main", "up 2.3");
        Assert.True(Obj("cat").transform.position.y > 4.1f);
        Assert.True(Anim("cat").GetBool("moving") && Anim("cat").GetBool("facingUp"));
        Host.Step("down 4");
        Host.Step("2");
        // After walking away and two idle seconds the cat is back at its start; the Vector2
        // comparison allows a distance below 1e-5.
        Assert.Equal(new Vector2(0f, 4f), (Vector2)Obj("cat").transform.position);
        Assert.False(Anim("cat").GetBool("moving"));
    }

    [Theory]
    [InlineData("right 1", "left 1")]
    [InlineData("down 1", "up 1")]
    public void PlayerCannotWalkWhileABoxIsOpen(string toward, string away)
    {
        // Walk to Ana or the sign, open its box, then try to walk away; a further away-step must
        // not move the player at all.
        Play("Main", toward, "space", away);
        Vector3 stopped = Obj("player").transform.position;
        Host.Step(away);
        Assert.Equal(stopped, Obj("player").transform.position);
    }

    [Fact]
    public void SpaceFarFromEveryoneStartsNothing()
    {
        // At the origin nothing is in reach, so space opens neither box and plays no talking
        // sound.
        Play("Main", "space");
        Assert.False(Dialogue.animator.GetBool("IsOpen") || Observation.animator.GetBool("IsOpen"));
        Assert.DoesNotContain("talking", console.ToString());
    }

    [Fact]
    public void ADialogueCannotRestartWhileOpenNorJustAfterItEnds()
    {
        Play("Main", "right 1", "space", "space");
        Assert.StartsWith("Take", Dialogue.dialogueText.text);
        // 0.05 s is three frames; the space after it closes the dialogue without reopening it, and
        // only a further space starts it again, for two talking sounds in all.
        Host.Step("space 0.05");
        Host.Step("space");
        Assert.False(Dialogue.animator.GetBool("IsOpen"));
        Host.Step("space");
        Assert.True(Dialogue.animator.GetBool("IsOpen"));
        Assert.Equal(2, console.ToString().Split("Ana talking").Length - 1);
    }

    [Fact]
    public void ACharacterThatGivesNothingAddsNothing()
    {
        // "left 1" reaches Bo at (-2, 0); talking to the end adds nothing.
        Play("Main", "left 1", "space", "space", "0.5");
        Assert.Empty(Inventory);
    }

    [Fact]
    public void AReplaceCharThatCannotChangeStays()
    {
        // One frame, so the scene's objects join Engine.objects before Dee's ReplaceChar is
        // changed.
        Play("Main", "0");
        Obj("Dee").GetComponent<ReplaceChar>().canChange = false;
        Host.Step("right 3");
        Assert.NotNull(Obj("Dee"));
    }

    [Fact]
    public void AfterItsBreakOnlyACreatureWithoutConstantRunAwayWanders()
    {
        Play("Main", "up right 2.2", "0.8");
        Assert.False(Obj("bird").GetComponent<ObjectMovement>().awayFromPlayer);
        Assert.NotEqual(Vector2.zero, Obj("bird").GetComponent<Rigidbody2D>().velocity);
        // A second Play in one test: Scenes.Load destroys the first run's objects before the cat
        // is checked.
        Play("Main", "up 2.3", "0.8");
        Assert.True(Obj("cat").GetComponent<ObjectMovement>().awayFromPlayer);
    }
}
