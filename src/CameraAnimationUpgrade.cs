/*
 * A script with no members; Main CameraAll carries it.
 */
using UnityEngine;

public class CameraAnimationUpgrade : MonoBehaviour
{
}
