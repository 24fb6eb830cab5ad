using UnityEngine;

public class Cheese : MonoBehaviour
{
    public GameObject player;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {

        if (collision.tag == "Player")
        {

            if (Input.GetKeyDown(KeyCode.E))
            {
                player.GetComponent<Animator>().SetTrigger("Cheese");
                Destroy(this.gameObject);
            }
        }

    }
}
