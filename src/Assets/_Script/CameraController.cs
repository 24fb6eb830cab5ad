/*
 * Keeps the camera at the offset from the player recorded in Start, reapplied in LateUpdate so it
 * follows the player after the player has moved that frame.
 */
using UnityEngine;


public class CameraController : MonoBehaviour
{
    public GameObject player;
    Vector3 offset;

    void Start()
    {
        offset = transform.position - player.transform.position;   
    }

    

    void LateUpdate()
    {
        transform.position = player.transform.position + offset;
    }
}
