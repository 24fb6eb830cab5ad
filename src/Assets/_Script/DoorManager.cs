/*
 * Teleports a Player-tagged collider to exitDoor's position when E is pressed while it is inside
 * this trigger. It uses the same Update and FixedUpdate press latch as the other interactables.
 */
using UnityEngine;

public class DoorManager : MonoBehaviour
{
    public GameObject exitDoor;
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

    private void OnTriggerStay2D(Collider2D col)
    {
        if (pressedThisStep)
        {
            if (col.gameObject.tag == "Player")
            {
                col.transform.position = exitDoor.transform.position;
            }
        }
    }
}
