/*
 * Test model with text, integer and Vector3 auto-properties that the empty constructor leaves at
 * their defaults.
 */
using UnityEngine;

namespace Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels
{
    public class SampleBase
    {
        public SampleBase()
        {
            
        }

        public string TextValue { get; set; }
        public int NumberValue { get; set; }
        public Vector3 VectorValue { get; set; }
    }
}
