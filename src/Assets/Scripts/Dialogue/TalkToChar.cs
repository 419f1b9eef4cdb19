/*
 * Starts a conversation with this character when space is pressed within distanceToTalk of the
 * player, provided the DialogueManager is neither talking nor in its closing pause. It plays
 * talkSound through the AudioSource on the object tagged AUDIO and reads the DialogueTrigger on
 * the same object. It can also activate objectToAppear.
 */
using UnityEngine;

public class TalkToChar : MonoBehaviour
{
    public float distanceToTalk = 1f;
    private DialogueNew dialogue;

    private GameObject player;
    private DialogueManager dialogueManager;
    private GameObject audiosource;
    public AudioClip talkSound;
    //object can also trigger an item to appear
    public bool triggersObjectAppearance;
    public GameObject objectToAppear;

    


    private void Awake()
    {
        audiosource = GameObject.FindGameObjectWithTag("AUDIO");
        player = GameObject.FindGameObjectWithTag("Player");
        dialogueManager = FindObjectOfType<DialogueManager>();
    }

    private void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            //if player walks near
            if (Vector2.Distance(transform.position, player.transform.position) <= distanceToTalk)
            {
                //regular dialogue interaction
                if (!dialogueManager.talking && dialogueManager.canStartNew)
                {
                    audiosource.GetComponent<AudioSource>().PlayOneShot(talkSound);

                    dialogue = gameObject.GetComponent<DialogueTrigger>().dialogue;
                    dialogueManager.StartDialogue(dialogue);

                    if (triggersObjectAppearance)
                    {
                        // This runs on every conversation start, and once the object is active
                        // later calls leave it active.
                        objectToAppear.SetActive(true);
                    }
                }
            }
        }
    }
}
