/*
 * Hides rampa at Start and reveals it when the player presses E inside this trigger, also playing
 * the Drap animation. Presses are gathered in Update and latched per physics step in FixedUpdate
 * for OnTriggerStay2D.
 */
using UnityEngine;

public class Cuval : MonoBehaviour
{
    public GameObject rampa;
    bool pressed, pressedThisStep;
    void Start()
    {
        rampa.SetActive(false);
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
                
                GetComponent<Animator>().SetTrigger("Drap");
                // Disables the first BoxCollider2D on this object; if that collider is the
                // trigger, the callback stops and the action cannot repeat.
                GetComponent<BoxCollider2D>().enabled = false;
                rampa.SetActive(true);
               
               
            }
        }

    }
}
