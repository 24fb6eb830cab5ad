/*
 * Plays a clip from sounds, chosen by its name, on the AudioSource that Start fetches from the
 * same object.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip[] sounds; //Ses yöneticisinde ses bulmak için kullanıyoruz
    AudioSource audioSource;


   

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        
    }
    public void PlaySound(string audioSourceName)
    {
        for (int i = 0; i < sounds.Length; i++)
        {
            // While the source is still sounding, requests are dropped, so calls made every
            // physics step don't stack; a name with no match plays nothing.
            if (sounds[i].name == audioSourceName && !audioSource.isPlaying)
            {
                audioSource.PlayOneShot(sounds[i]);
                break;
            }
        }
    }
}
