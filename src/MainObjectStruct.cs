/*
 * Holds one Transform reference, set by the constructor and read or replaced through the TRANSFORM
 * property.
 */
using UnityEngine;
using System;

[Serializable]
public class MainObjectStruct 
{
    private Transform _transform;

    public Transform TRANSFORM
    {
        get 
        {
            return _transform;
        }
        set 
        {
            _transform = value;
        }
    }

    public MainObjectStruct(Transform trans)
    {
        _transform = trans;
    }
}
