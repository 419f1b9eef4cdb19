//the game's start: reads a step of keys a line from standard input, runs its frames and prints the screen
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

// Registers both scene builders and builds the title scene at once; its objects wait in
// Engine.pending and only run from the first frame of the first step.
Scenes.Load("Title");
string line;
// Each input line is one step, until end of input; the screen is printed after every step, so any
// sound lines written during a step come above it.
while ((line = Console.ReadLine()) != null)
{
    Host.Step(line);
    Console.Write(Host.Screen());
}

public static class Host
{
    public const float frameTime = 1f / 60f;

    //words space, left, right, up, down and the step's seconds: space on the first frame, arrows held throughout
    public static void Step(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0.5f;
        foreach (string word in words)
        {
            // The last number among the words sets the step's length in seconds; with none it
            // stays 0.5, and unknown words are ignored.
            if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float number))
            {
                seconds = number;
            }
        }
        // Opposite arrows cancel, so "left right" gives 0.
        Input.axes["Horizontal"] = (words.Contains("right") ? 1f : 0f) - (words.Contains("left") ? 1f : 0f);
        Input.axes["Vertical"] = (words.Contains("up") ? 1f : 0f) - (words.Contains("down") ? 1f : 0f);
        if (words.Contains("space"))
        {
            // Engine.Frame empties this set after every frame, which is what limits the press to
            // the first frame.
            Input.pressed.Add("space");
        }
        // Example: 1.9 s gives 1.9 × 60 = 114 frames; a length of 0 or below still runs one frame.
        int frames = Math.Max(1, (int)Math.Round(seconds / frameTime));
        for (int frame = 0; frame < frames; frame++)
        {
            Engine.Frame(frameTime);
        }
    }

    //what the screen shows: the scene, its active objects, the open boxes and the inventory
    public static string Screen()
    {
        StringBuilder screen = new StringBuilder($"[{Engine.scene}]\n");
        foreach (GameObject obj in Engine.objects.Where(o => o.activeSelf))
        {
            Vector3 at = obj.transform.position;
            // Invariant formatting keeps a dot as the decimal point; a missing Animator or
            // ParticleSystem prints as nothing, and TrimEnd removes the space it leaves.
            screen.AppendLine(FormattableString.Invariant($"  {obj.name} ({at.x:F2}, {at.y:F2}) {obj.GetComponent<Animator>()}{obj.GetComponent<ParticleSystem>()?.main.startColor}").TrimEnd());
        }
        DialogueManager dialogue = UnityEngine.Object.FindObjectOfType<DialogueManager>();
        // A box is listed only while its Animator's IsOpen flag is on.
        if (dialogue != null && dialogue.animator.GetBool("IsOpen"))
        {
            screen.AppendLine($"  dialogue: {dialogue.nameText.text}: {dialogue.dialogueText.text}");
        }
        ObservationManager observation = UnityEngine.Object.FindObjectOfType<ObservationManager>();
        if (observation != null && observation.animator.GetBool("IsOpen"))
        {
            screen.AppendLine($"  observation: {observation.dialogueText.text}");
        }
        PlayerInv player = UnityEngine.Object.FindObjectOfType<PlayerInv>();
        if (player != null)
        {
            screen.AppendLine("  inventory: " + string.Join(", ", player.inventory));
        }
        return screen.ToString();
    }
}
