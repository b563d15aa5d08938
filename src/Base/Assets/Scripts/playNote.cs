/*
 * Sound pairs an id and clip with a runtime AudioSource; playNote adds an AudioSource for each
 * Sound in Awake and plays the one at 1-based id, ignoring ids outside 1–61.
 */
using UnityEngine;


[System.Serializable]
public class Sound
{
    public int mid;
    public AudioClip clip;

    [HideInInspector]
    public AudioSource source;
}

public class playNote : MonoBehaviour
{
    public Transform id;

    public AudioClip clip;
    public float forwardspeed = 1000f;

    public Sound[] notes;

    private void Awake()
    {
        foreach (Sound s in notes)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
        }
    }

    public void Play(int id)
    {
        if (id >= 1 && id <= 61)
            notes[id - 1].source.Play();
    }
}
