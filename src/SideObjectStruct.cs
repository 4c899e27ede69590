using UnityEngine;

/// <summary>
/// A roadside object with its sideways offset from the side's start and end points.
/// </summary>
public class SideObjectStruct : MainObjectStruct
{
    private Vector3 offset;

    public Vector3 OFFSET
    {
        get 
        {
            return offset;
        }
    }

    public SideObjectStruct(Transform trans) : base(trans)
    {
    }

    public void RandomizeOffset(float min, float max)
    {
        offset = new Vector3(Random.Range(min, max), 0f, 0f);
    }
}
