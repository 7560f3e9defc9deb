/*
 * Enums naming each sound clip, and whether a clip counts as music or as effects.
 */
using UnityEngine;

namespace Audio.AudioClips
{
    public enum AudioClipRef
    {
        None,
        ButtonClick,
        TileMovement,
        MainMenuMusic,
        GameMusic,
        LevelSuccess,
        LevelFailed,
        GameStart,
    }

    public enum AudioClipType
    {
        Music,
        Effetcs
    }
}
