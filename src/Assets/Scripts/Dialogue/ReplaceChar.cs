/*
 * Once canChange is set and the player's inventory holds nameOfTriggerObj, this spawns
 * replacementObj at this object's position and rotation and destroys itself, so the swap happens
 * once.
 */
using UnityEngine;

public class ReplaceChar : MonoBehaviour
{
    public bool canChange;
    private GameObject player;
    public GameObject replacementObj;
    public string nameOfTriggerObj;
    
    void Awake()
    {
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        if (canChange && player.GetComponent<PlayerInv>().inventory.Contains(nameOfTriggerObj))
        {
            Instantiate(replacementObj, this.transform.position, this.transform.rotation);
            Destroy(this.gameObject);
        }
    }
}
