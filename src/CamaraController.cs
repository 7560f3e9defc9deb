/*
 * Sets the camera's orthographic size so the view always spans FixedScreenWidth pixels at 100 per
 * unit. For example, 1080x1920 gives 1280/200 = 6.4.
 */
using UnityEngine;

public class CamaraController : MonoBehaviour {

    public float FixedScreenWidth = 720;

    void Awake() {

        float currentDisplayWidth = Screen.width;
        float cameraScalingFactor = FixedScreenWidth / currentDisplayWidth;
        float fixedDisplayHieght = Screen.height * cameraScalingFactor;
        float screenOrthographicSize = fixedDisplayHieght / 200f;

        Camera.main.orthographicSize = screenOrthographicSize;
    }
}
