/*
 * Wraps a Unity AudioSource that lives on its own newly created GameObject, together with mute and
 * pause flags and an AudioClipInfo field. The constructor creates the object and resets it to a
 * stopped, empty, inactive state.
 */
using UnityEngine;
using System;
using Object = UnityEngine.Object;

[Serializable]
public class ExtAudioSource
{

    /// <summary>
    /// Shared by all instances and incremented by each constructor, so the objects are named
    /// AudioSource_1, AudioSource_2 and so on.
    /// </summary>
    static int index = 0;

    public bool isMute;
    public bool isPause;
    public AudioSource audioSource;
    public AudioClipInfo AudioClipInfo;

    public ExtAudioSource()
    {
        index++;
		audioSource = new GameObject().AddComponent (typeof(AudioSource)) as AudioSource;
        audioSource.name = "AudioSource_" + index;
        isMute = false;
        isPause = false;
		RefreshExtAudioSource ();
      
    }

    public void SetParent(Transform parent)
    {
        audioSource.gameObject.transform.parent = parent;
    }

    public void Pause()
    {
        isPause = true;
        audioSource.Pause();  
    }
    public void Resume()
    {
        isPause = false;
        audioSource.UnPause();
    }

    public void SetMute(bool muteValue)
    {
        isMute = muteValue;
        audioSource.mute = muteValue;
    }

	/// <summary>
	/// Stops playback, clears the clip and turns off loop and mute on the AudioSource, then
	/// deactivates its GameObject. The isMute and isPause fields are left as they were.
	/// </summary>
	public void RefreshExtAudioSource()
	{
        audioSource.Stop();
	    audioSource.clip = null;
        audioSource.loop = false;
        audioSource.mute = false;
	    audioSource.gameObject.SetActive (false);
	}

}
