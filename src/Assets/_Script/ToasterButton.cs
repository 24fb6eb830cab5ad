/*
 * A button that, on an E press while the player is inside its trigger, plays its own Press
 * animation and calls Create on the toaster's BreedMachine.
 */
using UnityEngine;

public class ToasterButton : MonoBehaviour
{
    public GameObject toaster;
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
        if(collision.gameObject.tag == "Player")
        {
            if(pressedThisStep)
            {
                this.GetComponent<Animator>().SetTrigger("Press");
                // Each press starts another three-second BreedMachine timer, even if an earlier
                // one is still running.
                toaster.GetComponent<BreedMachine>().Create();
            }
        }
    }
}
