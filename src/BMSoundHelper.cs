/*
 * Loads the clip again on every call and plays it once at the world origin, so no clip is kept
 * between sounds.
 */
using UnityEngine;

public static class BMSoundHelper
{
    // plays the clip at Resources/Sound/<name>
    public static void Play(string name)
    {
        AudioClip clip = Resources.Load("Sound/" + name) as AudioClip;
        AudioSource.PlayClipAtPoint(clip, Vector3.zero);
    }
}
