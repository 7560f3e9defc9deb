/*
 * Plays clips through a pool of reusable ExtAudioSource wrappers kept on this singleton. Clip data
 * comes from an AudioPlayerHelper loaded from Resources in Awake, so Awake must run before any
 * LoadClip or PlayClip call. LoadClip fills a free wrapper and moves it from the free list to the
 * playing list. RefreshPool later moves finished, unpaused wrappers back. Pause, stop, resume and
 * type-wide mute act only on the playing list.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.Linq;
using System.Runtime;

public class AudioPlayerController : Singleton<AudioPlayerController>
{
    protected AudioPlayerController() { } // guarantee this will be always a singleton only - can't use the constructor!

    /// <summary>
    /// Wrappers ready for reuse. GetFreeAudioSource returns index 0 without removing it, so the
    /// caller must remove it, as LoadClip does.
    /// </summary>
    List<ExtAudioSource> FreeAudioSourceList = new List<ExtAudioSource>();
    /// <summary>
    /// Wrappers holding a loaded clip, paused ones included. An entry stays here until RefreshPool
    /// finds it neither playing nor paused.
    /// </summary>
    public List<ExtAudioSource> PlayingAudioSourceList = new List<ExtAudioSource>();

    AudioPlayerHelper audioPlayerHelper;

    bool _isMute;

    void Awake()
    {
        audioPlayerHelper = Resources.Load("AudioClip", typeof(AudioPlayerHelper)) as AudioPlayerHelper;
    }

    public void Load()
    {
        
    }

    /// <summary>
    /// Resets each wrapper that is neither playing nor paused and moves it to the free list, then
    /// sorts the free list by source name so the order of reuse is stable.
    /// </summary>
    void RefreshPool()
    {
        for (int i = 0; i < PlayingAudioSourceList.Count; i++)
        {
            ExtAudioSource item = PlayingAudioSourceList[i];
            if (item.audioSource.isPlaying || item.isPause)
            {
                continue;
            }

            item.RefreshExtAudioSource();
            FreeAudioSourceList.Add(item);
            PlayingAudioSourceList.Remove(item);
            // Removal shifts the next item into index i, so stepping back keeps it from being
            // skipped. With three entries and entry 0 finished, the old entry 1 is checked next as
            // entry 0.
            i--;

        }
        FreeAudioSourceList = FreeAudioSourceList.OrderBy(item => item.audioSource.name).ToList();
    }
    /// <summary>
    /// A new wrapper under this transform is made only when the pool is empty. It is added to the
    /// free list so that LoadClip's removal matches.
    /// </summary>
    ExtAudioSource GetFreeAudioSource()
    {
        if (FreeAudioSourceList.Count == 0)
        {
            ExtAudioSource extAudioSource = new ExtAudioSource();
            extAudioSource.SetParent(transform);
            extAudioSource.RefreshExtAudioSource();
            FreeAudioSourceList.Add(extAudioSource);
            return extAudioSource;
        }
        return FreeAudioSourceList[0];
    }
    public AudioSource LoadClip(Audio.AudioClips.AudioClipRef audioClipRef)
    {
        // Finished wrappers are reclaimed first, so the pool grows only when every wrapper is
        // busy.
        RefreshPool();
        AudioClipInfo audioClipInfo = audioPlayerHelper.GetAudioClipInfo(audioClipRef);
        if (audioClipInfo != null)
        {
            ExtAudioSource extAudioSource = GetFreeAudioSource();
            extAudioSource.AudioClipInfo = audioClipInfo;
            AudioSource audioSource = extAudioSource.audioSource;
            audioSource.gameObject.SetActive(true);
            audioSource.clip = audioClipInfo.AudioClip;
            PlayingAudioSourceList.Add(extAudioSource);
            FreeAudioSourceList.Remove(extAudioSource);
            // Each clip type has its own PlayerPrefs key named after the type. A missing key reads
            // as 1, and any value other than DataBool.True starts the source muted.
            DataBool isActive = (DataBool)PlayerPrefs.GetInt(extAudioSource.AudioClipInfo.AudioClipType.ToString(), 1);
            if (isActive == DataBool.True)
            {
                extAudioSource.SetMute(false);
            }
            else
            {
                extAudioSource.SetMute(true);
            }
            
            return extAudioSource.audioSource;
        }
        else
        {
            return null;
        }
    }
    public void PlayClip(Audio.AudioClips.AudioClipRef audioClipRef,float delay = 0f,bool isloop = false)
    {
        AudioSource audioSource = LoadClip(audioClipRef);
        if (audioSource != null)
        {
            audioSource.loop = isloop;
            audioSource.PlayDelayed(delay);
            if (!isloop)
            {
                // Non-looping clips schedule a refresh just after they should end. A 0.5 s delay
                // and a 2 s clip call RefreshPool at 2.6 s.
                Invoke("RefreshPool", delay + audioSource.clip.length + 0.1f);
            }
        }
    }
    public void PauseClip(Audio.AudioClips.AudioClipRef audioClipRef)
    {
        AudioClipInfo audioClipInfo = audioPlayerHelper.GetAudioClipInfo(audioClipRef);
        if (audioClipInfo != null)
        {
            // Find returns the first playing wrapper with this reference, so if the clip plays
            // twice only that one is paused.
            ExtAudioSource extAudioSource = PlayingAudioSourceList.Find(item => item.AudioClipInfo.AudioClipRef == audioClipRef);
            if(extAudioSource == null)
            {
                Debug.Log(audioClipRef.ToString() + "    Not In Playing List");
                return;
            }
            if (extAudioSource.isPause)
            {
                Debug.Log(audioClipRef.ToString() + "    Already Paused");
                return;
            }
            Debug.Log(audioClipRef.ToString() + "  Paused");
            extAudioSource.Pause();
        }
    }
    public void StopClip(Audio.AudioClips.AudioClipRef audioClipRef)
    {
        AudioClipInfo audioClipInfo = audioPlayerHelper.GetAudioClipInfo(audioClipRef);
        if (audioClipInfo != null)
        {
            ExtAudioSource extAudioSource = PlayingAudioSourceList.Find(item => item.AudioClipInfo.AudioClipRef == audioClipRef);
            if (extAudioSource == null)
            {
                Debug.Log(audioClipRef.ToString() + "    Not In Playing List");
                return;
            }
            Debug.Log(audioClipRef.ToString() + "  Stoped");
            // The wrapper stays in the playing list until a later RefreshPool finds it neither
            // playing nor paused.
            extAudioSource.RefreshExtAudioSource();
        }
    }
    public void ResumeClip(Audio.AudioClips.AudioClipRef audioClipRef)
    {
        AudioClipInfo audioClipInfo = audioPlayerHelper.GetAudioClipInfo(audioClipRef);
        if (audioClipInfo != null)
        {
            ExtAudioSource extAudioSource = PlayingAudioSourceList.Find(item => item.AudioClipInfo.AudioClipRef == audioClipRef);
            // Only a paused wrapper is resumed. Other cases return silently.
            if (extAudioSource == null)
            {
                return;
            }
            if (extAudioSource.isPause == false)
            {
                return;
            }
            extAudioSource.Resume();
        }
    }
    /// <summary>
    /// Only playing wrappers change, and PlayerPrefs is not written, so the next LoadClip of this
    /// type reads the stored mute state again.
    /// </summary>
    public void MuteAllAudioType(Audio.AudioClips.AudioClipType AudioClipType)
    {
        foreach (ExtAudioSource extAudioSource in PlayingAudioSourceList)
        {
            if (extAudioSource.AudioClipInfo.AudioClipType == AudioClipType)
            {
                extAudioSource.SetMute(true);
            }
        }
    }
    public void UnMuteAllAudioType(Audio.AudioClips.AudioClipType AudioClipType)
    {
        foreach (ExtAudioSource extAudioSource in PlayingAudioSourceList)
        {
            if (extAudioSource.AudioClipInfo.AudioClipType == AudioClipType)
            {
                extAudioSource.SetMute(false);
            }
        }
    }
}
[System.Serializable]
public  class AudioClipInfo
{
    public Audio.AudioClips.AudioClipRef AudioClipRef;
    public Audio.AudioClips.AudioClipType AudioClipType;
    public AudioClip AudioClip;
    public AudioClipInfo()
    {
        AudioClipRef  = Audio.AudioClips.AudioClipRef.None;
        AudioClipType = Audio.AudioClips.AudioClipType.Effetcs;
        AudioClip     = null;
    }
}
public class AudioPlayerHelper : MonoBehaviour
{
    public List<AudioClipInfo> AudioClipInfoList = new List<AudioClipInfo>();

    /// <summary>
    /// Returns the first matching entry. It returns null with a log when there is no entry or no
    /// clip, so callers never get an entry without a clip.
    /// </summary>
    public AudioClipInfo GetAudioClipInfo(Audio.AudioClips.AudioClipRef audioClipRef)
    {
        AudioClipInfo audioClipInfo = AudioClipInfoList.Find(item => item.AudioClipRef == audioClipRef);
        if (audioClipInfo == null)
        {
            Debug.Log("No Clip Type Added To The Prefab");
            return null;
        }
        if (audioClipInfo.AudioClip == null)
        {
            Debug.Log("No Clip Assigned To The Prefab");
            return null;
        }
        return audioClipInfo;
        
    }
    
}
