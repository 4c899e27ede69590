/*
 * Damage an obstacle deals; CarCollisionDetector subtracts the car's armor from it.
 */
using UnityEngine;

public class DamageMaker : MonoBehaviour
{
    public float damageInPercent;
}
