/*
 * A one-shot interaction: when E is pressed while a Player-tagged collider is inside this trigger,
 * it sets the Cheese trigger on the player field's Animator and destroys this object. Presses are
 * gathered in Update and latched per physics step in FixedUpdate.
 */
using UnityEngine;

public class Cheese : MonoBehaviour
{
    public GameObject player;
    bool pressed, pressedThisStep;
    void Start()
    {
        
    }

    void Update()
    {
        pressed |= Input.GetKeyDown(KeyCode.E);
    }

    void FixedUpdate()
    {
        pressedThisStep = pressed;
        pressed = false;
    }

    private void OnTriggerStay2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {

            if (pressedThisStep)
            {
                player.GetComponent<Animator>().SetTrigger("Cheese");
                Destroy(this.gameObject);
            }
        }

    }
}
