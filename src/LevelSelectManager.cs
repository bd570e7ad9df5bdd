/*
 * A script with no members, on the LevelSelect prefab's LevelSelectManager child.
 */
using UnityEngine;

public class LevelSelectManager : MonoBehaviour
{
}
