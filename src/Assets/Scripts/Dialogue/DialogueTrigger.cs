/*
 * Holds one character's DialogueNew data, and TriggerDialogue hands it to the scene's
 * DialogueManager.
 */
using UnityEngine;

public class DialogueTrigger : MonoBehaviour
{
    public DialogueNew dialogue;
    public void TriggerDialogue()
    {
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }
}
