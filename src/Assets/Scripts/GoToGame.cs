/*
 * Title-screen control: a space press fires the screen fade and audio fade animator triggers and,
 * after timeToStart seconds, loads the scene named Main.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoToGame : MonoBehaviour
{
    private bool letsGo;
    public float timeToStart = 2f;
    public Animator animator;
    public Animator audiosourceAnim;

    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Repeat presses start further waits, each ending in another load call.
        if (Input.GetKeyDown("space"))
        {
            animator.SetTrigger("FadeOut");
            audiosourceAnim.SetTrigger("fadeAudio");
            StartCoroutine(Waiting());
        }
    }

    private IEnumerator Waiting()
    {
        yield return new WaitForSeconds(timeToStart);
        SceneManager.LoadScene("Main");
    }
}
