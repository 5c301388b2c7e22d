using UnityEngine;

/// <summary>
/// On the main camera; plays each clip once on the camera's AudioSource, so the sound switch in
/// MenuManager mutes and unmutes them.
/// </summary>
public class soundmanager : MonoBehaviour
{
    public AudioClip dropclip, destroyclip, buyclip;

    public void dropsound() {
        GetComponent<AudioSource>().PlayOneShot(dropclip);
    }
    public void destroystonesound() {
        GetComponent<AudioSource>().PlayOneShot(destroyclip);
    }
    public void buynewstonesound() {
        GetComponent<AudioSource>().PlayOneShot(buyclip);
    }
}
