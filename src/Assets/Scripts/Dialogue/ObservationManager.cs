/*
 * Shows observation text for inspected or collected objects, using the same queue-and-typewriter
 * flow as the conversation box but with no speaker name. StartDialogue queues an Observation's
 * lines and opens the box. Each space press shows the next line once talking is set, and an empty
 * queue closes the box. After a 0.2-second pause, any named item is added to the player's
 * inventory and canStartNew allows the next observation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class ObservationManager : MonoBehaviour
{

    public Text dialogueText;
    private string itemForChar;


    public Animator animator;
    public bool talking;
    private float speed;
    //bool to know if dialogue is being cleared
    public bool canStartNew;
    private GameObject player;

    private Queue<string> sentences;


    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        canStartNew = true;
        sentences = new Queue<string>();
    }

    // Update is called once per frame
    void Update()
    {
        if (talking)
        {
            if (Input.GetKeyDown("space"))
            {
                DisplayNextSentence();
            }
        }
    }

    public void StartDialogue(Observation dialogue)
    {
        itemForChar = dialogue.giveCharObject;

        speed = dialogue.dialogueSpeed;
        //dialog box open
        animator.SetBool("IsOpen", true);

        sentences.Clear();

        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }

        DisplayNextSentence();

    }
    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            // This is reached on the press after the last line, or at once for an Observation with
            // no lines, since StartDialogue calls here straight after queueing.
            EndDialogue();
            return;
        }
        string sentence = sentences.Dequeue();
        dialogueText.text = sentence;
        StopAllCoroutines();
        StartCoroutine(TypeSentence(sentence));
        StartCoroutine(MakeTalkingTrue());
    }

    IEnumerator MakeTalkingTrue()
    {
        yield return new WaitForSeconds(.2f);
        talking = true;
    }

    IEnumerator TypeSentence(string sentence)
    {
        dialogueText.text = "";
        foreach (char letter in sentence.ToCharArray())
        {
            dialogueText.text += letter;
            // Delay per letter is 0.01 × speed seconds, so speed 2 gives 0.02 s and a 50-letter
            // line types in one second.
            yield return new WaitForSeconds(.01f * speed);
        }
    }

    public void EndDialogue()
    {
        animator.SetBool("IsOpen", false);
        talking = false;
        canStartNew = false;
        StartCoroutine(WaitBeforeTalkAgain());
    }

    IEnumerator WaitBeforeTalkAgain()
    {
        yield return new WaitForSeconds(.2f);
        //gives player some item from the observed object
        if (itemForChar != "")
        {
            player.GetComponent<PlayerInv>().inventory.Add(itemForChar);
            Debug.Log("got " + itemForChar);

        }
        canStartNew = true;
    }
}
