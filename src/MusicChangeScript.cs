/*
 * Maps clip names to clips at Start. SwitchAudio stops the attached AudioSource and plays the
 * named clip from its start.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicChangeScript : MonoBehaviour
{
    public AudioClip[] clips;

    public string[] names;

    private Dictionary<string, AudioClip> dictClips = new Dictionary<string, AudioClip>();

    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        // The map is built only when clips and names have equal length; otherwise it stays empty
        // and SwitchAudio does nothing. A repeated name makes Dictionary.Add throw.
        if (clips.Length == names.Length)
        {
            for (int i = 0; i < clips.Length; i++)
            {
                dictClips.Add(names[i], clips[i]);
            }
        }
    }

    public void SwitchAudio(string name)
    {
        // Unknown names are ignored, so the current clip keeps playing.
        if (dictClips.ContainsKey(name))
        {
            if (audioSource != null)
            {
                audioSource.Stop();
                audioSource.clip = dictClips[name];
                audioSource.Play();
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
