/*
 * A ScreenHelper with no behaviour of its own, giving the main menu screen its own component type.
 */
using UnityEngine;

public class MainMenuScreenController : ScreenHelper {
}
