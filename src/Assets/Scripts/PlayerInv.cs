/*
 * Keeps the player's list of collected item names and handles pickups. Touching a trigger tagged
 * collectible can start that object's observation. It records the object's name, plays a pickup
 * sound for the umbrella, sandals or mirror, and destroys the object. The mirror also thins the
 * fog particles.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerInv : MonoBehaviour
{
    //maintains list of all collected objects
    public List<string> inventory;
    public AudioClip umbrellaPickup;
    public AudioClip sandalsPickup;
    public AudioClip mirrorPickup;
    public AudioSource audiosource;
    private Observation observe;
    public ObservationManager observationManager;
    public GameObject fog;
    public GameObject fog2;
    public float fogDecreaseAmount = .25f;
    private ParticleSystem.MinMaxGradient fogColor;

    //when you bump into an object that is a collectible
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "collectible")
        {
            //collectible can show an observation when picked up
            if (collision.gameObject.GetComponent<ObservationTrigger>() != null)
            {
                observe = collision.gameObject.GetComponent<ObservationTrigger>().observation;
                observationManager.StartDialogue(observe);
            }
            // Entries are GameObject names, so two pickups with the same name add two equal
            // entries, and ReplaceChar's Contains check matches on this name.
            inventory.Add(collision.name);
            Debug.Log("got " + collision.name);
            if (collision.name == "umbrella")
            {
                audiosource.PlayOneShot(umbrellaPickup);
                fogColor = fog.GetComponent<ParticleSystem>().main.startColor;
                Debug.Log(fogColor);
            }
            if (collision.name == "sandals")
            {
                audiosource.PlayOneShot(sandalsPickup);
                fogColor = fog.GetComponent<ParticleSystem>().main.startColor;
                Debug.Log(fogColor);
            }
            if (collision.name == "mirror")
            {
                audiosource.PlayOneShot(mirrorPickup);
                fogColor = fog.GetComponent<ParticleSystem>().main.startColor;
                // Alpha drops by fogDecreaseAmount per mirror, so with the default 0.25 an alpha
                // of 1 becomes 0.75. Only fog changes, not fog2.
                fogColor.color = new Color(fogColor.color.r, fogColor.color.g, fogColor.color.b, fogColor.color.a - fogDecreaseAmount);
                ParticleSystem.MainModule fogMain = fog.GetComponent<ParticleSystem>().main;
                // The changed colour only takes effect once it is written back through the
                // MainModule.
                fogMain.startColor = fogColor;
            }
            Destroy(collision.gameObject);
        }
    }
}
