/*
 * A script with no members of its own, added to MainCar.
 */
using UnityEngine;

public class CarController : MonoBehaviour
{
}
