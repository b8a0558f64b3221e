/*
 * Test model that extends the base sample with a list and an int-keyed dictionary of simple
 * objects, both left null on construction.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets.RenleRa.JsonDotNetUnity.TestCases.TestModels
{
    public class SampleChild : SampleBase
    {
        public SampleChild()
        {
            
        }

        public List<SimpleClassObject> ObjectList { get; set; }
        public Dictionary<int, SimpleClassObject> ObjectDictionary { get; set; }
    }
}
