using UnityEngine;

public class Switch : MonoBehaviour
{
    public GameObject elek1;
    public GameObject elek2;
    public GameObject child;
    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if(collision.tag == "Player")
        {
            if(Input.GetKeyDown(KeyCode.E))
            {
                Destroy(elek1);
                Destroy(elek2);
                child.transform.localScale = new Vector3(1, -1, 1);
            }
        }
    }
}
