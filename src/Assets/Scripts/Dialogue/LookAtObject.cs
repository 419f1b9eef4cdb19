/*
 * Lets the player inspect this object. On a space press within distanceToTalk, while the
 * ObservationManager is idle and accepting new text, it starts the observation from the
 * ObservationTrigger on this same object, which must be present. If giveCharObject is set, that
 * name goes into the player's inventory at once.
 */
using UnityEngine;

public class LookAtObject : MonoBehaviour
{

    public float distanceToTalk = 1f;
    public string giveCharObject = "";
    private Observation dialogue;

    private GameObject player;
    private ObservationManager dialogueManager;

    private void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        dialogueManager = FindObjectOfType<ObservationManager>();
    }

    private void Update()
    {
        if (Input.GetKeyDown("space"))
        {
            //if player walks near
            if (Vector2.Distance(transform.position, player.transform.position) <= distanceToTalk)
            {
                // Both flags must allow it, so a press during an open observation or its closing
                // pause is ignored here.
                if (!dialogueManager.talking && dialogueManager.canStartNew)
                {
                    //on trigger object gets dialogue stuff
                    dialogue = gameObject.GetComponent<ObservationTrigger>().observation;
                    dialogueManager.StartDialogue(dialogue);
                    if (giveCharObject != "")
                    {
                        player.GetComponent<PlayerInv>().inventory.Add(giveCharObject);
                    }
                }
            }   
        }
    }
}
