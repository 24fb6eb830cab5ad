using UnityEngine;

public class DoorManager : MonoBehaviour
{
    public GameObject exitDoor;

    void Start()
    {
        
    }

    void Update()
    {
        
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (col.gameObject.tag == "Player")
            {
                col.transform.position = exitDoor.transform.position;
            }
        }
    }
}
