/*
 * Inspector-set observation lines, typing speed and optional item name, without a speaker.
 */
using UnityEngine;

[System.Serializable]
public class Observation
{
    [TextArea(3, 10)]
    public string[] sentences;
    public float dialogueSpeed = 5;
    public string giveCharObject = "";
}
