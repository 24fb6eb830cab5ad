using UnityEngine;

public class Cuval : MonoBehaviour
{
    public GameObject rampa;
    void Start()
    {
        rampa.SetActive(false);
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
                
                GetComponent<Animator>().SetTrigger("Drap");
                GetComponent<BoxCollider2D>().enabled = false;
                rampa.SetActive(true);
               
               
            }
        }

    }
}
