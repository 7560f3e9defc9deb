// The game's scenes in build order, as Unity's build settings list them, and the sharing SDK's
// example menus outside that order.
using System;
using UnityEngine;

public static class Scenes
{
    static readonly string[] names = { "Splash", "Home", "Level Selection", "Level 1", "Level 2", "Level 3" };

    public static void Register()
    {
        Engine.BuildOrder.Clear();
        Engine.BuildOrder.AddRange(new Action[] { MenuScenes.Splash, MenuScenes.Home, MenuScenes.LevelSelection, LevelScenes.Level1, LevelScenes.Level2, LevelScenes.Level3 });
    }

    public static void Menus()
    {
        MenuScenes.SharingMenus();
    }

    public static string NameOf(int level)
    {
        return level < 0 ? "Sharing SDK example menus" : names[level];
    }
}
