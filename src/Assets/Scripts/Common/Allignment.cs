/*
 * Enums naming nine anchor positions plus None, and the unit in which an offset is measured.
 */
using UnityEngine;


namespace Assets.Scripts.Common
{
    public enum Allignment
    {
        /// <summary>
        /// As the first member, None takes 0, the default value.
        /// </summary>
        None,
        TopLeft,
        TopCenter,
        TopRight,
        MidddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum Offset
    {
        None,
        InPixel,
        InUnit,
        InPercentage
    }
}
