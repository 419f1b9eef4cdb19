/*
 * Inspector-set conversation data: speaker name, lines, typing speed and optional item name.
 */
using UnityEngine;

[System.Serializable]
public class DialogueNew
{
    public string charName;
    [TextArea(3, 10)]
    public string[] sentences;
    public float dialogueSpeed = 5;
    public string giveCharObject = "";
}
