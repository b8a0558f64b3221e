/*
 * Sample model with string, float, Guid and Vector3 auto-properties that the constructor leaves at
 * their defaults.
 */
using UnityEngine;
using System;

public class SampleObject
{
    public SampleObject()
    {
    }

    public string StringProperty { get; set; }
    public float FloatProperty { get; set; }
    public Guid GuidProperty { get; set; }
    public Vector3 VectorProperty { get; set; }
}
