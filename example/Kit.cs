// Building blocks of the example's scenes: named objects, blank placeholder sprites, NGUI widgets
// and buttons wired as Unity's inspector would wire them, and the panels several scenes share.
using System;
using System.Collections.Generic;
using System.Linq;
using DallaTec.PanelButton;
using UnityEngine;

/// <summary>
/// Static builders the scene code uses to assemble objects in code: each creates a GameObject or
/// component, fills the references a controller expects and returns it for further wiring. Button,
/// Tweened and Screen underlie the panels that Message, Inventry, Rewards and LockedLevels build
/// for several scenes.
/// </summary>
public static class Kit
{
    /// <summary>
    /// Shared by every scene built in the process and never cleared, so a name asked for twice
    /// yields the same Sprite instance.
    /// </summary>
    static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

    /// <summary>A blank placeholder sprite; one per name.</summary>
    public static Sprite Sprite(string name)
    {
        // On a miss the chained assignment stores the new sprite and fills the local at once; a
        // null name throws from the dictionary.
        if (!sprites.TryGetValue(name, out Sprite sprite)) sprites[name] = sprite = new Sprite(name);
        return sprite;
    }

    /// <summary>The digit sprites 0 to 9, then the upgrade's unlimited sign at index 10.</summary>
    public static Sprite[] Digits
    {
        // A new array is built on each read, but its elements come from the cache. Index equals
        // the digit: Digits[7] is sprite "7", and Digits[10], the eleventh element, is
        // "Unlimited".
        get { return Enumerable.Range(0, 10).Select(i => Sprite(i.ToString())).Concat(new[] { Sprite("Unlimited") }).ToArray(); }
    }

    public static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
    {
        GameObject go = new GameObject(name);
        // The parent is set before the position, so x and y are local to it; without a parent they
        // are world coordinates.
        if (parent != null) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The setter runs after AddComponent returns, so on an active object Awake and OnEnable have
    /// already run without these fields.
    /// </summary>
    public static T Add<T>(GameObject go, Action<T> set = null) where T : Component
    {
        T c = go.AddComponent<T>();
        set?.Invoke(c);
        return c;
    }

    public static UILabel Label(GameObject parent, string name, string text = "")
    {
        return Add<UILabel>(Make(name, parent), l => l.text = text);
    }

    public static UI2DSprite Image(GameObject parent, string name, Sprite sprite = null)
    {
        return Add<UI2DSprite>(Make(name, parent), s => s.sprite2D = sprite);
    }

    /// <summary>Two digit sprites, tens then units, under one object.</summary>
    public static UI2DSprite[] Number(GameObject parent, string name)
    {
        GameObject number = Make(name, parent);
        // Index 0 is tens and index 1 units; every caller copies them in that order into its
        // DualDigit or DoubleDigit and its SingleDigit or SingleeDigit field.
        return new[] { Image(number, "Tens"), Image(number, "Units") };
    }

    /// <summary>An NGUI button with its ButtonHelper and click sound; a click hands its ButtonInfo on.</summary>
    public static ButtonHelper Button(GameObject parent, string name, iScreen screen, iButton button, Action<ButtonInfo> click, int index = 0)
    {
        GameObject go = Make(name, parent);
        // The helper is added first so the click lambda can capture it; index defaults to 0, and
        // only level buttons pass a number.
        ButtonHelper helper = Add<ButtonHelper>(go, h => { h.CurrentScreen = screen; h.CurrentButton = button; h.ButtonIndex = index; });
        // ButtonInfo is read on each click, so it reflects the helper's fields at that moment.
        Add<UIButton>(go).onClick.Add(new EventDelegate(() => click(helper.ButtonInfo)));
        Add<UIEventSound>(go, s => s.audioClipRef = Audio.AudioClips.AudioClipRef.ButtonClick);
        return helper;
    }

    /// <summary>A hidden panel that fades in and out through its TweeenHelper.</summary>
    public static TweeenHelper Tweened(GameObject parent, string name)
    {
        // The panel is inactive, and its 0 to 1 alpha tween is disabled, so nothing shows or fades
        // until code enables them.
        GameObject go = Make(name, parent, active: false);
        Add<UIPanel>(go);
        Add<TweenAlpha>(go, t => { t.from = 0f; t.to = 1f; t.enabled = false; });
        return Add<TweeenHelper>(go);
    }

    public static T Screen<T>(GameObject parent, string name, iScreen screen) where T : ScreenHelper
    {
        TweeenHelper tween = Tweened(parent, name);
        // The controller shares the tweened panel's object and gets its tween and screen id, so
        // showing or fading that panel carries the controller with it.
        return Add<T>(tween.gameObject, s => { s.CurrentTweenHelper = tween; s.CurrentScreen = screen; });
    }

    public static GameObject MainCamera()
    {
        GameObject camera = Make("Main Camera");
        // The tag lets Camera.main find this camera, which Player.Swipe uses to turn tile
        // positions into screen points.
        camera.tag = "MainCamera";
        Add<Camera>(camera);
        Add<CamaraController>(camera);
        return camera;
    }

    /// <summary>The message panel: its text and the Ok, Yes, Yes/No and Ok/Cancel button sets.</summary>
    public static MessageController Message(GameObject parent)
    {
        MessageController message = Add<MessageController>(Make("Message", parent));
        TweeenHelper panel = Tweened(message.gameObject, "Message Panel");
        // One handler serves all four sets; the two Ok buttons and the two Yes buttons get
        // identical screen, button and index values.
        Action<ButtonInfo> click = info => message.ButtonClicked(info);
        message.CurrentPanel = panel.gameObject;
        message.CurrentTweener = panel;
        message.ErrorLog = Label(panel.gameObject, "Message Text");
        message.Ok = Make("Ok Set", panel.gameObject);
        Button(message.Ok, "Ok", iScreen.Message, iButton.Ok, click);
        message.Yes = Make("Yes Set", panel.gameObject);
        Button(message.Yes, "Yes", iScreen.Message, iButton.Yes, click);
        message.Yes_No = Make("Yes No Set", panel.gameObject);
        Button(message.Yes_No, "Yes", iScreen.Message, iButton.Yes, click);
        Button(message.Yes_No, "No", iScreen.Message, iButton.No, click);
        message.Ok_Cancel = Make("Ok Cancel Set", panel.gameObject);
        Button(message.Ok_Cancel, "Ok", iScreen.Message, iButton.Ok, click);
        Button(message.Ok_Cancel, "Cancel", iScreen.Message, iButton.Cancel, click);
        return message;
    }

    /// <summary>An inventory screen: one panel for each mix of upgrade, share, review and ad.</summary>
    public static InventryController Inventry(GameObject parent, string name)
    {
        InventryController inventry = Screen<InventryController>(parent, name, iScreen.Inventry);
        Action<ButtonInfo> click = info => inventry.ButtonClicked(info);
        // Each variant starts inactive, always has Upgrade, and adds Share, Review and Watch Ad by
        // flag; the eight calls cover every combination, so Upgrade Share Ad (true, false, true)
        // gets Upgrade, Share and Watch Ad.
        GameObject Variant(string title, bool fb, bool review, bool ad)
        {
            GameObject variant = Make(title, inventry.gameObject, active: false);
            Button(variant, "Upgrade", iScreen.Inventry, iButton.Upgrade, click);
            if (fb) Button(variant, "Share", iScreen.Inventry, iButton.FacebookLike, click);
            if (review) Button(variant, "Review", iScreen.Inventry, iButton.GameReview, click);
            if (ad) Button(variant, "Watch Ad", iScreen.Inventry, iButton.SolutionAdd, click);
            return variant;
        }
        inventry.Upgrade_Only = Variant("Upgrade Only", false, false, false);
        inventry.Upgrade_FB = Variant("Upgrade Share", true, false, false);
        inventry.Upgrade_Review = Variant("Upgrade Review", false, true, false);
        inventry.Upgrade_Add = Variant("Upgrade Ad", false, false, true);
        inventry.Upgrade_FB_Review = Variant("Upgrade Share Review", true, true, false);
        inventry.Upgrade_FB_Add = Variant("Upgrade Share Ad", true, false, true);
        inventry.Upgrade_Review_Add = Variant("Upgrade Review Ad", false, true, true);
        inventry.Upgrade_FB_Review_Add = Variant("Upgrade Share Review Ad", true, true, true);
        // Close hangs off the screen, not a variant, so it stays whichever variant is shown.
        Button(inventry.gameObject, "Close", iScreen.Inventry, iButton.Close, click);
        return inventry;
    }

    /// <summary>The message, unlock inventory and upgrade info panels every scene controller with rewards needs.</summary>
    public static void Rewards(InventryCallBackController controller)
    {
        controller.MessageController = Message(controller.gameObject);
        controller.UnLockLevelInventryController = Inventry(controller.gameObject, "Unlock Options");
        controller.UpgradeInfoHelper = Tweened(controller.gameObject, "Upgrade Info");
        Label(controller.UpgradeInfoHelper.gameObject, "Upgrade Text", "Upgrade: every level open, unlimited solutions, no ads");
        // Buy and Not Now report iScreen.Message with Ok and Cancel, yet go to
        // UpgradeInfoMessageButtonClick, not the message panel.
        Action<ButtonInfo> click = info => controller.UpgradeInfoMessageButtonClick(info);
        Button(controller.UpgradeInfoHelper.gameObject, "Buy", iScreen.Message, iButton.Ok, click);
        Button(controller.UpgradeInfoHelper.gameObject, "Not Now", iScreen.Message, iButton.Cancel, click);
    }

    /// <summary>The four lock slots, each a level button with its number, lock icon and unlock effect.</summary>
    public static LockedLevelController LockedLevels(GameObject parent, iScreen screen, Action<ButtonInfo> click)
    {
        LockedLevelController locked = Add<LockedLevelController>(Make("Level Slots", parent));
        locked.UnLockedIcon = Sprite("Unlock");
        locked.LockedIcon = Sprite("Locked");
        locked.DeadEndIcon = Sprite("Dead End");
        locked.DigitSprites = Digits;
        // Slots count from 1 and that number is the ButtonIndex, which Player.Find can match for
        // "Level N"; ToArray creates every button before returning, and a count of zero gives no
        // slots.
        locked.Numbers = Enumerable.Range(1, GameData.TotalUnLockLevelIndicator).Select(i =>
        {
            ButtonHelper helper = Button(locked.gameObject, "Slot " + i, screen, iButton.Level, click, i);
            UI2DSprite[] number = Number(helper.gameObject, "Number");
            return new DynamicNumber
            {
                CurrentButton = helper.GetComponent<UIButton>(),
                ButtonHelper = helper,
                Icon = Image(helper.gameObject, "Icon"),
                DualDigit = number[0],
                SingleDigit = number[1],
                EffectPoint = Make("Unlock Effect", helper.gameObject, active: false)
            };
        }).ToArray();
        return locked;
    }
}
