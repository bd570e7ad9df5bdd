/*
 * A script with no members, added to the camera rig Main CameraAll.
 */
using UnityEngine;

public class CameraRotate : MonoBehaviour
{
}
