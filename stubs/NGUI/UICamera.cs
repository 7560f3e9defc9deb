// Small working replacement of NGUI's UICamera (NGUI is the UI kit): only the input scheme in use.
public static class UICamera
{
    public enum ControlScheme
    {
        Touch,
        Controller,
    }

    /// <summary>
    /// The game runs on phones, so input is touch.
    /// </summary>
    public static ControlScheme currentScheme = ControlScheme.Touch;
}
