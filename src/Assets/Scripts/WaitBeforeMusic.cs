/*
 * Starts this object's AudioSource secondsTilMusic seconds after Awake, by waiting in a coroutine
 * before calling Play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaitBeforeMusic : MonoBehaviour
{
    public float secondsTilMusic;

    void Awake()
    {
        StartCoroutine(PlayMusic());
    }

    private IEnumerator PlayMusic()
    {
        yield return new WaitForSeconds(secondsTilMusic);
        transform.GetComponent<AudioSource>().Play();
    }
}
