/*
 * Sets the Die trigger on the assigned player's Animator when a Player-tagged collider enters this
 * trigger; it acts on the player field, not on the object that entered.
 */
using UnityEngine;

public class Trap : MonoBehaviour
{
    public GameObject player;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            player.GetComponent<Animator>().SetTrigger("Die");
        }
    }
}
