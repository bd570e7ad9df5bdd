using UnityEngine;

/// <summary>
/// A script with no members; the camera rig Main CameraAll carries it.
/// </summary>
public class SmoothFollowTitle : MonoBehaviour
{
}
