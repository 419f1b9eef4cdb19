/*
 * Holds one object's Observation data, and TriggerDialogue passes it to the scene's
 * ObservationManager.
 */
using UnityEngine;

public class ObservationTrigger : MonoBehaviour
{
    public Observation observation;
    public void TriggerDialogue()
    {
        FindObjectOfType<ObservationManager>().StartDialogue(observation);
    }
}
