// The menu scenes: splash, home with its sound toggles and developer panel, level selection, and
// the sharing SDK's example menus.
using System;
using Audio.AudioClips;
using DallaTec.PanelButton;
using Facebook.Unity.Example;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each method builds one non-level scene: the splash with its load delay, Home with its Play
/// button, sound toggles and a UGUI developer panel, level selection with the shared reward panels
/// and level slots, and the sharing SDK's two example menus.
/// </summary>
public static class MenuScenes
{
    public static void Splash()
    {
        Kit.MainCamera();
        Kit.Add<SplashSceenController>(Kit.Make("Splash"), s => s.DelayToLoad = 1f);
        // The title is a root object with no parent.
        Kit.Label(null, "Title", "Colour Tiles");
    }

    public static void Home()
    {
        Kit.MainCamera();
        HomeSeenController home = Kit.Add<HomeSeenController>(Kit.Make("Home"));
        MainMenuScreenController menu = home.MainMenuScreenController = Kit.Screen<MainMenuScreenController>(home.gameObject, "Main Menu", iScreen.MainMenu);
        Kit.Button(menu.gameObject, "Play", iScreen.MainMenu, iButton.Play, info => menu.ButtonClicked(info));
        SoundToggle(menu.gameObject, "Music", AudioClipType.Music);
        SoundToggle(menu.gameObject, "Effects", AudioClipType.Effetcs);

        // Unlike the level scenes' NGUI developer panel, this one uses UGUI Text and Slider
        // components; the slider spans 1 to Engine.BuildOrder.Count.
        DevToolPanel dev = Kit.Add<DevToolPanel>(Kit.Make("Dev Panel"));
        dev.CurrentLevelText = Kit.Add<Text>(Kit.Make("Dev Current Level", dev.gameObject));
        dev.TargetLevelText = Kit.Add<Text>(Kit.Make("Dev Target Level", dev.gameObject));
        Slider slider = dev.LevelSlider = Kit.Add<Slider>(Kit.Make("Dev Level Slider", dev.gameObject), s => { s.minValue = 1; s.maxValue = Engine.BuildOrder.Count; });
        // The listener ignores the new value and passes the slider itself, from which the handler
        // can read it.
        slider.onValueChanged.AddListener(value => dev.OnLevelSliderChange(slider));
        Kit.Button(dev.gameObject, "Dev Play", iScreen.DevTool, iButton.Play, info => dev.OnButtonClick(info));
    }

    /// <summary>A mute toggle: its on and off images, flipped by a click and remembered.</summary>
    static void SoundToggle(GameObject parent, string name, AudioClipType type)
    {
        GameObject go = Kit.Make(name, parent);
        AudioTypeButton toggle = Kit.Add<AudioTypeButton>(go, t =>
        {
            t.AudioClipType = type;
            t.EnabledObject = Kit.Image(go, name + " On", Kit.Sprite(name + " On")).gameObject;
            t.DisabledObject = Kit.Image(go, name + " Off", Kit.Sprite(name + " Off")).gameObject;
        });
        // A click calls this toggle's own OnToggleButtonClicked, and the UIEventSound gives it the
        // shared click clip as Kit.Button does.
        Kit.Add<UIButton>(go).onClick.Add(new EventDelegate(toggle.OnToggleButtonClicked));
        Kit.Add<UIEventSound>(go, s => s.audioClipRef = AudioClipRef.ButtonClick);
    }

    public static void LevelSelection()
    {
        Kit.MainCamera();
        LevelSelectionSeenController controller = Kit.Add<LevelSelectionSeenController>(Kit.Make("Level Selection"));
        // The reward panels go on the controller object, beside the Levels screen.
        Kit.Rewards(controller);
        LevelSelectionScreenController screen = controller.LevelSelectionScreenController = Kit.Screen<LevelSelectionScreenController>(controller.gameObject, "Levels", iScreen.LevelSelection);
        Action<ButtonInfo> click = info => screen.ButtonClicked(info);
        screen.LockedLevelController = Kit.LockedLevels(screen.gameObject, iScreen.LevelSelection, click);

        UnLockedLevelController opened = screen.UnLockedLevelController = Kit.Add<UnLockedLevelController>(Kit.Make("Opened Levels", screen.gameObject));
        opened.DigitSprites = Kit.Digits;
        // The level slider starts at 0 and reports each change through UISlider.current.
        UISlider slider = Kit.Add<UISlider>(opened.Slider = Kit.Make("Level Slider", opened.gameObject), s => s.value = 0f);
        slider.onChange.Add(new EventDelegate(() => opened.SliderValueChanged(UISlider.current.value)));
        DynamicNumber selected = opened.SelectedNumber;
        selected.ButtonHelper = Kit.Button(opened.gameObject, "Selected Level", iScreen.LevelSelection, iButton.Level, click, 1);
        selected.CurrentButton = selected.ButtonHelper.GetComponent<UIButton>();
        selected.Icon = Kit.Image(selected.ButtonHelper.gameObject, "Icon");
        UI2DSprite[] number = Kit.Number(selected.ButtonHelper.gameObject, "Number");
        selected.DualDigit = number[0];
        selected.SingleDigit = number[1];
        // The digits start as DigitSprites[0] and [1], tens then units, so the selected level
        // reads 0 and 1 until something changes them; its button carries index 1.
        selected.DualDigit.sprite2D = opened.DigitSprites[0];
        selected.SingleDigit.sprite2D = opened.DigitSprites[1];
        selected.EffectPoint = Kit.Make("Effect", selected.ButtonHelper.gameObject, active: false);

        Kit.Button(screen.gameObject, "Home", iScreen.LevelSelection, iButton.Home, click);
    }

    public static void SharingMenus()
    {
        // While any MenuBase object exists, Player.Click sends presses to the menus instead of to
        // scene objects.
        Kit.Add<AppEvents>(Kit.Make("AppEvents"));
        Kit.Add<AppLinks>(Kit.Make("AppLinks"));
    }
}
