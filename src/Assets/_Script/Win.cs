using UnityEngine;

public class Win : MonoBehaviour
{
    public GameObject yuvarlak;
    public GameObject canvas;
    bool isActive = false;
    void Start()
    {
        yuvarlak.SetActive(false);
    }

    void Update()
    {
        if(isActive)
        {
            yuvarlak.transform.localScale = yuvarlak.transform.localScale + new Vector3(7,7,0);
            canvas.SetActive(true);
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (Input.GetKeyDown(KeyCode.E))
        {
            if (col.gameObject.tag == "Player")
            {
                isActive = true;
                yuvarlak.SetActive(true);

            }
        }
    }
}
