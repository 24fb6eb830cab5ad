using UnityEngine;

public class ToasterButton : MonoBehaviour
{
    public GameObject toaster;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.gameObject.tag == "Player")
        {
            if(Input.GetKeyDown(KeyCode.E))
            {
                this.GetComponent<Animator>().SetTrigger("Press");
                toaster.GetComponent<BreedMachine>().Create();
            }
        }
    }
}
