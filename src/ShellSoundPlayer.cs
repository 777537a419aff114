/*
 * Plays a shell sound when a particle hits this object, alternating between two audio sources that
 * Start finds by path.
 */
using UnityEngine;
using System;

[Serializable]
public class ShellSoundPlayer : MonoBehaviour
{
    private AudioSource audios;
    private AudioSource audios2;
    private int menja;

    public ShellSoundPlayer()
    {
        this.menja = 1;
    }

    public virtual void Start()
    {
        this.audios = GameObject.Find("sounds/shell 1").GetComponent<AudioSource>();
        this.audios2 = GameObject.Find("sounds/shell 2").GetComponent<AudioSource>();
    }

    public virtual void OnParticleCollision()
    {
        // menja starts at 1, so the first hit uses shell 1, the second uses shell 2, and so on.
        if (this.menja == 1)
        {
            this.audios.PlayOneShot(this.audios.clip, 1);
            this.menja = 2;
        }
        else
        {
            this.audios2.PlayOneShot(this.audios2.clip, 1);
            this.menja = 1;
        }
    }

}
