/*
 * Hides rampa until a Water-tagged object collides with this box. The box then enables its
 * Animator and starts PastaAnim, turns off gravity, disables its box collider and shows rampa.
 */
using UnityEngine;

public class PastaBox : MonoBehaviour
{
    public GameObject rampa;
    void Start()
    {
        rampa.SetActive(false);
    }

    void Update()
    {
        
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.tag == "Water")
        {
            this.gameObject.GetComponent<Animator>().enabled = true;
            this.gameObject.GetComponent<Animator>().SetTrigger("PastaAnim");
            // With zero gravity and no collider, the box neither falls nor collides again once it
            // is animated.
            this.gameObject.GetComponent<Rigidbody2D>().gravityScale = 0;
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            rampa.SetActive(true);
        }
    }

}
