/*
 * Hides yuvarlak at Start. An E press while the player is inside this trigger sets isActive, after
 * which Update grows yuvarlak every frame and activates canvas.
 */
using UnityEngine;

public class Win : MonoBehaviour
{
    public GameObject yuvarlak;
    public GameObject canvas;
    bool isActive = false;
    bool pressed, pressedThisStep;
    void Start()
    {
        yuvarlak.SetActive(false);
    }

    void Update()
    {
        pressed |= Input.GetKeyDown(KeyCode.E);
        if(isActive)
        {
            // Adds 7 to x and y each frame with no cap and no deltaTime, so growth depends on
            // frame rate: at 60 fps the scale rises by 420 per second.
            yuvarlak.transform.localScale = yuvarlak.transform.localScale + new Vector3(7,7,0);
            canvas.SetActive(true);
        }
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
                // isActive is never cleared, so the growth continues for the rest of the object's
                // life.
                isActive = true;
                yuvarlak.SetActive(true);

            }
        }
    }
}
