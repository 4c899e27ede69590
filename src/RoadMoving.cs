using UnityEngine;

/// <summary>
/// Holds the road's speed, which the car, the roadside objects and the wheels share.
/// </summary>
public class RoadMoving : MonoBehaviour
{
    public float speed;
}
