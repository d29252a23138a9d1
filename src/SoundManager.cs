/*
 * Plays the assigned button clip once through the AudioSource on the same object, reached by
 * callers through the static instance, which the last copy to wake sets.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    public AudioClip buttonClip;
    private AudioSource audioSource;

    private void Awake () {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayButtonSound () {
        audioSource.PlayOneShot(buttonClip);
    }
}
