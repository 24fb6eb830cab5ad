/*
 * When E is pressed while the player is in this trigger, destroys elek1 and elek2 and flips child
 * vertically. Presses are gathered in Update and latched per physics step in FixedUpdate.
 */
using UnityEngine;

public class Switch : MonoBehaviour
{
    public GameObject elek1;
    public GameObject elek2;
    public GameObject child;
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
        if(collision.tag == "Player")
        {
            if(pressedThisStep)
            {
                Destroy(elek1);
                Destroy(elek2);
                // Sets an absolute scale rather than negating it, so pressing again leaves child
                // flipped instead of flipping it back.
                child.transform.localScale = new Vector3(1, -1, 1);
            }
        }
    }
}
