using UnityEngine;

/// <summary>
/// Menu input state: the last button pressed, whether it starts play, the mute settings and
/// whether interface input is blocked.
/// </summary>
public class ButtonsManager : MonoBehaviour
{
    public static bool interfataDeschisa = false;

    public bool playButton = false;
    public string buttonPress = "";
    // 1 = muted.
    public int stopMusic = 0;
    public int stopFx = 0;

    GameObject buttonsCamera;

    /// <summary>
    /// Keeps the camera that the buttons are seen through.
    /// </summary>
    public void setCamera(GameObject camera)
    {
        buttonsCamera = camera;
    }
}
