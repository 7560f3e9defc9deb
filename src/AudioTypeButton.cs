/*
 * Toggles mute for one audio clip type. It saves the choice in PlayerPrefs under the type's name
 * and shows EnabledObject or DisabledObject to match.
 */
using System;
using AudioClips = Audio.AudioClips;
using UnityEngine;

public class AudioTypeButton : MonoBehaviour {

    public AudioClips.AudioClipType AudioClipType;
    public DataBool isActive;
    public GameObject EnabledObject;
    public GameObject DisabledObject;

    void Awake(){
        // The saved int is cast straight to DataBool. A type that was never saved gets the default
        // 1.
        isActive = (DataBool) PlayerPrefs.GetInt(AudioClipType.ToString(), 1);
        Refresh();
    }

    /// <summary>
    /// Flips the state, mutes or unmutes that type through AudioPlayerController, then saves the
    /// new value and updates the visuals.
    /// </summary>
    public void OnToggleButtonClicked() {

        switch(isActive){

            case DataBool.True:
                isActive = DataBool.False;
                Singleton<AudioPlayerController>.Instance.MuteAllAudioType(AudioClipType);
                break;
            
            case DataBool.False:
                isActive = DataBool.True;
                Singleton<AudioPlayerController>.Instance.UnMuteAllAudioType(AudioClipType);
                break;
        }

        PlayerPrefs.SetInt(AudioClipType.ToString(), (Int32) isActive);
        Refresh();
    }

    private void Refresh() {

        if(isActive == DataBool.True) {
            EnabledObject.SetActive(true);
            DisabledObject.SetActive(false);
        } else {
            EnabledObject.SetActive(false);
            DisabledObject.SetActive(true);
        }
    }
}
