/*
 * Moves the player along whichever surface its groundChecks touch: floors tagged Horizontal, walls
 * tagged Vertical and ceilings tagged Ceiling. Each FixedUpdate first probes every ground check to
 * set three surface flags. It then moves the Rigidbody2D with raw axis input, sets gravity, and
 * rotates and flips the visual child to match the surface. Walking sets the Animator's walking
 * bool and requests a named clip from the AudioManager on the same object, and touching a
 * Box-tagged object toggles the Push bool.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    Rigidbody2D rb;
    Animator ac;
    public float moveSpeed;
    /// <summary>
    /// A child that is rotated and mirrored to face the surface; the Rigidbody2D itself is never
    /// rotated here.
    /// </summary>
    public Transform visual;
    /// <summary>
    /// Probe points, each tested with a circle of radius 0.02 in every FixedUpdate.
    /// </summary>
    public Transform[] groundChecks;
    bool movingVertical, movingHorizontal,onCeiling,readyToMoveVertical,grounded;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        ac = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void FixedUpdate()
    {
        // The flag ends true if any check touches a Vertical collider, because the break keeps it,
        // and false otherwise; with an empty groundChecks array the loop never runs, so the flag
        // keeps its previous value.
        foreach (Transform groundCheck in groundChecks)
        { 
        // OverlapCircle returns a single collider, so if a point touches several, only that one's
        // tag counts; the query also runs twice per check.
        if(Physics2D.OverlapCircle(groundCheck.position, 0.02f) != null && Physics2D.OverlapCircle(groundCheck.position, 0.02f).tag == "Vertical")
        {
                movingVertical = true;
                break;

            }
        else
        {
         movingVertical = false;
        }
        }
        // Different checks can set different flags in the same step, so floor, wall and ceiling
        // may all be true at once.
        foreach (Transform groundCheck in groundChecks)
        {
            if (Physics2D.OverlapCircle(groundCheck.position, 0.02f) != null && Physics2D.OverlapCircle(groundCheck.position, 0.02f).tag == "Horizontal")
            {
                movingHorizontal = true;
                break;

            }
            else
            {
                movingHorizontal = false;
            }
        }
        foreach (Transform groundCheck in groundChecks)
        {
            if (Physics2D.OverlapCircle(groundCheck.position, 0.02f) != null && Physics2D.OverlapCircle(groundCheck.position, 0.02f).tag == "Ceiling")
            {
                onCeiling = true;
                break;

            }
            else
            {
                onCeiling = false;
            }
        }

        // The ceiling shares the horizontal axis with the floor.
        if (movingHorizontal || onCeiling)
        {
            Vector3 direction = Vector3.right * Input.GetAxisRaw("Horizontal");
            // In FixedUpdate, Time.deltaTime is the fixed step, so with moveSpeed 5 and a 0.02 s
            // step the player moves 0.1 units per step.
            rb.MovePosition(transform.position + direction.normalized * moveSpeed * Time.deltaTime);
            
            if(direction.sqrMagnitude>0)
            {
                ac.SetBool("walking", true);
                // This is requested on every walking step; AudioManager ignores it while its
                // source is playing, so the clip is not restarted.
                GetComponent<AudioManager>().PlaySound("Fare_fitifiti yurume loop");
            }
            else
            {
                ac.SetBool("walking", false);
            }

            if (movingHorizontal)
            {
                // On the floor, gravity stays at 10, the same value used when no surface is
                // touched.
                rb.gravityScale = 10;
                visual.eulerAngles = new Vector3(0, 0, 0);

                if (Input.GetAxisRaw("Horizontal") != 0)
                {
                    // Mirrors the visual by the sign of the input while keeping its current width:
                    // moving left (-1) makes scale x negative.
                    visual.localScale = new Vector3(Input.GetAxisRaw("Horizontal") * Mathf.Abs(visual.localScale.x), visual.localScale.y, visual.localScale.z);
                }
            }
            // This runs after the floor block, so if both flags are set, the ceiling's zero
            // gravity and 180 degree rotation win.
            if (onCeiling)
            {
                rb.gravityScale = 0;
                visual.eulerAngles = new Vector3(0, 0, 180);

                if (Input.GetAxisRaw("Horizontal") != 0)
                {
                    // The sign is negated because the 180 degree rotation already mirrors the x
                    // axis.
                    visual.localScale = new Vector3(-Input.GetAxisRaw("Horizontal") * Mathf.Abs(visual.localScale.x), visual.localScale.y, visual.localScale.z);
                }

            }
        }
       
        // Wall movement does not depend on the floor block, and both may run in the same step.
        if (movingVertical)
        {
            Vector3 direction = Vector3.up * Input.GetAxisRaw("Vertical");
            rb.MovePosition(transform.position + direction.normalized * moveSpeed * Time.deltaTime);

            if (direction.sqrMagnitude > 0)
            {
                ac.SetBool("walking", true);
                GetComponent<AudioManager>().PlaySound("Fare_fitifiti yurume loop");
            }
            else
            {
                ac.SetBool("walking", false);
            }

            // Zero gravity keeps the player from sliding down the wall.
            rb.gravityScale = 0;
            visual.eulerAngles = new Vector3(0, 0, 90);
            if (Input.GetAxisRaw("Vertical") != 0)
            {
                // With the 90 degree rotation, the sign of the vertical axis decides which way the
                // visual faces.
                visual.localScale = new Vector3(Input.GetAxisRaw("Vertical") * Mathf.Abs(visual.localScale.x), visual.localScale.y, visual.localScale.z);
            }
        }

       // At a corner between a wall and a floor or ceiling, a third MovePosition with diagonal
       // input is issued last; every call starts from transform.position, so the moves don't add
       // up. Normalizing (1, 1) gives about (0.707, 0.707), so diagonal speed equals straight
       // speed.
       if((movingHorizontal || onCeiling) && (movingVertical))
        {
            Vector3 direction = Vector3.right * Input.GetAxisRaw("Horizontal") + Vector3.up * Input.GetAxisRaw("Vertical");
            rb.MovePosition(transform.position + direction.normalized * moveSpeed * Time.deltaTime);
            
            if(direction.sqrMagnitude>0)
            {
                ac.SetBool("walking", true);
                GetComponent<AudioManager>().PlaySound("Fare_fitifiti yurume loop");
            }
            else
            {
                ac.SetBool("walking", false);
            }
            rb.gravityScale = 0;
        }
        // When no surface is touched, gravity returns to 10 so the player falls.
        if(!movingHorizontal && !movingVertical && !onCeiling)
        {
            rb.gravityScale = 10;
        }
       

    }

    public void Turn()
    {
       
    }
    /// <summary>
    /// Push stays true from the moment contact with a Box-tagged object begins until that contact
    /// ends.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Box")
        {

            
                ac.SetBool("Push", true);
            
            
        }


    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Box")
        {
           
                ac.SetBool("Push", false);
           
           
        }
    }
}
