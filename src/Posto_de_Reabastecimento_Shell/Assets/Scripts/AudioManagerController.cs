/*
 * Plays the trophy sound from trophySound, which must be assigned before playTrophySound is
 * called.
 */
using UnityEngine;

public class AudioManagerController : MonoBehaviour
{
    public AudioSource trophySound;

    public void playTrophySound()
    {
        trophySound.Play();
    }
}
