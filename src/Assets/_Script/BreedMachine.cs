/*
 * Hides bread at Start. Create shows it and starts a three-second coroutine, and when that
 * coroutine ends it sets the BreadCreation trigger on bread's Animator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BreedMachine : MonoBehaviour
{
    public GameObject bread;
    bool isActivated = false;
    void Start()
    {
        bread.SetActive(false);
    }

    void Update()
    {
        
    }

    public void Create()
    {
        bread.SetActive(true);
        isActivated = true;

        StartCoroutine (Timer(3));
    }
    /// <summary>
    /// Each Create call starts its own timer, so calls made within three seconds of each other each
    /// fire the trigger later.
    /// </summary>
    IEnumerator Timer(int time)
    {
        yield return new WaitForSeconds(time);
        isActivated = false;
        bread.SetActive(true);
        bread.GetComponent<Animator>().SetTrigger("BreadCreation");
    }
}
