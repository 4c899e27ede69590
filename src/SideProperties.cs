using System;
using UnityEngine;

/// <summary>
/// One side of the road: the prefabs of its three layers, where their clones are kept, the points
/// they scroll from and to, and each layer's sideways offset range in hundredths.
/// </summary>
[Serializable]
public class SideProperties
{
    public Transform[] nearestObjects;
    public Transform[] farObjects;
    public Transform[] birdObjects;
    public Transform poolRoot;
    public Transform start;
    public Transform end;

    public float nearestLineWidthStart;
    public float nearestLineWidthEnd;
    public float farLineWidthStart;
    public float farLineWidthEnd;
    public float birdLineWidthStart;
    public float birdLineWidthEnd;
}
