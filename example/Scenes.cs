//the game's two scenes, built from the scripts' own classes as the Unity editor would have set them
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// LoadScene looks the name up in Engine.scenes, so a name that is not registered here throws
    /// KeyNotFoundException.
    /// </summary>
    public static void Register()
    {
        Engine.scenes["Title"] = TitleScene;
        Engine.scenes["Main"] = MainScene;
    }

    public static void Load(string name)
    {
        Register();
        // The stub's LoadScene marks every current object destroyed and runs the builder at once;
        // the new objects join only on the next frame.
        SceneManager.LoadScene(name);
    }

    public static void TitleScene()
    {
        GameObject music = Make("music", 0f, 0f);
        music.AddComponent<AudioSource>().clip = Clip("title music");
        // TitleMusicStartsAfterSecondsTilMusic expects no sound at 0.9 s and the clip by 1.1 s.
        music.AddComponent<WaitBeforeMusic>().secondsTilMusic = 1f;
        GameObject title = Make("title", 0f, 0f);
        GoToGame goToGame = title.AddComponent<GoToGame>();
        goToGame.animator = title.AddComponent<Animator>();
        // GoToGame gets the music object's Animator as well as its own; the title test expects
        // fadeAudio on the former and FadeOut on the latter.
        goToGame.audiosourceAnim = music.AddComponent<Animator>();
    }

    public static void MainScene()
    {
        AudioSource audio = Make("audio", 0f, 0f, "AUDIO").AddComponent<AudioSource>();
        GameObject fog = Make("fog", 0f, 0f);
        ParticleSystem.MainModule fogMain = fog.AddComponent<ParticleSystem>().main;
        // MainModule writes through to its system, so setting the copy in fogMain still changes
        // the fog; the mirror test expects blue to stay 0.9 and alpha to fall from 1 to 0.75.
        fogMain.startColor = new ParticleSystem.MinMaxGradient(new Color(0.8f, 0.8f, 0.9f, 1f));

        // Each box gets its own Animator, whose IsOpen flag is what Host.Screen and the tests read
        // to tell an open box.
        GameObject dialogueBox = Make("dialogue box", 0f, -3f);
        DialogueManager dialogueManager = dialogueBox.AddComponent<DialogueManager>();
        dialogueManager.nameText = dialogueBox.AddComponent<Text>();
        dialogueManager.dialogueText = dialogueBox.AddComponent<Text>();
        dialogueManager.animator = dialogueBox.AddComponent<Animator>();
        GameObject observationBox = Make("observation box", 0f, -3f);
        ObservationManager observationManager = observationBox.AddComponent<ObservationManager>();
        observationManager.dialogueText = observationBox.AddComponent<Text>();
        observationManager.animator = observationBox.AddComponent<Animator>();

        GameObject player = Make("player", 0f, 0f, "Player");
        PlayerMovement movement = player.AddComponent<PlayerMovement>();
        movement.dialogueManager = dialogueBox;
        movement.observationManager = observationBox;
        SetPrivate(movement, "animator", player.AddComponent<Animator>());
        SetPrivate(movement, "rigidBody2D", player.AddComponent<Rigidbody2D>());
        // Radius 0.25 against a collectible's 0.25 means contact once the centres are within 0.5,
        // so the umbrella at x = 4 is reached at x ≥ 3.5.
        player.AddComponent<Collider2D>().radius = 0.25f;
        PlayerInv inv = player.AddComponent<PlayerInv>();
        inv.inventory = new List<string>();
        inv.umbrellaPickup = Clip("umbrella pickup");
        inv.sandalsPickup = Clip("sandals pickup");
        inv.mirrorPickup = Clip("mirror pickup");
        inv.audiosource = audio;
        inv.observationManager = observationManager;
        inv.fog = fog;

        //characters to talk to
        Character(Make("Ana", 2f, 0f), "key", "Hello.", "Take this key.");
        // An empty item: ACharacterThatGivesNothingAddsNothing expects the inventory to stay empty
        // after talking to Bo.
        Character(Make("Bo", -2f, 0f), "", "I have nothing for you.");
        GameObject mirror = Collectible("mirror", -3f, -3f);
        // Inactive objects are left out of Engine.live, so the mirror is neither updated nor
        // touchable until talking to Cy shows it.
        mirror.SetActive(false);
        TalkToChar cy = Character(Make("Cy", -2f, -2f), "", "Look behind me.");
        cy.triggersObjectAppearance = true;
        cy.objectToAppear = mirror;

        //an object to look at
        GameObject sign = Make("sign", 0f, -2f);
        // The sign has no collider, so walking never triggers it; the looking test finds "map" in
        // the inventory while the first sentence is still shown.
        sign.AddComponent<LookAtObject>().giveCharObject = "map";
        sign.AddComponent<ObservationTrigger>().observation = new Observation { sentences = new[] { "An old sign.", "It shows a map." } };

        //items to collect
        Collectible("umbrella", 4f, 0f);
        Collectible("sandals", -4f, 0f).AddComponent<ObservationTrigger>().observation = new Observation { sentences = new[] { "Sandals, light on the feet." } };

        //a character that changes once the player holds the umbrella
        GameObject changed = Engine.Prefab("Dee");
        // Engine.Prefab keeps this object out of the scene; copies made from it carry the
        // components Character adds, and their dialogue keeps the charName "Dee" even though a
        // copy is named "Dee(Clone)".
        Character(changed, "", "What a fine umbrella.");
        ReplaceChar dee = Make("Dee", 2f, -2f).AddComponent<ReplaceChar>();
        dee.canChange = true;
        dee.nameOfTriggerObj = "umbrella";
        dee.replacementObj = changed;

        //creatures that flee
        Creature("cat", 0f, 4f).constantRunAway = true;
        // The bird, without constantRunAway, is the creature that
        // AfterItsBreakOnlyACreatureWithoutConstantRunAwayWanders expects to wander.
        Creature("bird", 4f, 4f).constantRunAway = false;
    }

    /// <summary>
    /// Every object goes through GameObject's constructor, so it waits in Engine.pending until the
    /// next frame.
    /// </summary>
    private static GameObject Make(string name, float x, float y, string tag = "Untagged")
    {
        GameObject obj = new GameObject(name) { tag = tag };
        obj.transform.position = new Vector3(x, y);
        return obj;
    }

    private static AudioClip Clip(string name)
    {
        // A clip is only a name here, which the AudioSource stub prints as "sound: " followed by
        // the name.
        return new AudioClip { name = name };
    }

    //private [SerializeField] fields, set as Unity's scene loading would
    private static void SetPrivate(object target, string field, object value)
    {
        // The name must match a private instance field exactly; otherwise GetField returns null
        // and the call throws NullReferenceException.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    private static TalkToChar Character(GameObject character, string item, params string[] sentences)
    {
        // Characters get no collider, so walking into one never sends OnTriggerEnter2D.
        character.AddComponent<DialogueTrigger>().dialogue = new DialogueNew { charName = character.name, sentences = sentences, giveCharObject = item };
        TalkToChar talk = character.AddComponent<TalkToChar>();
        // The sound is named after the character plus " talking", the text the tests look for in
        // the console.
        talk.talkSound = Clip(character.name + " talking");
        return talk;
    }

    private static GameObject Collectible(string name, float x, float y)
    {
        GameObject collectible = Make(name, x, y, "collectible");
        // No Rigidbody2D: Contacts only reports pairs where one side has a body, so collectibles
        // touch the player but never each other.
        collectible.AddComponent<Collider2D>().radius = 0.25f;
        return collectible;
    }

    private static ObjectMovement Creature(string name, float x, float y)
    {
        GameObject creature = Make(name, x, y);
        // Creatures get a body but no collider, so they move by velocity yet never send or receive
        // contacts.
        creature.AddComponent<Animator>();
        creature.AddComponent<Rigidbody2D>();
        return creature.AddComponent<ObjectMovement>();
    }
}
