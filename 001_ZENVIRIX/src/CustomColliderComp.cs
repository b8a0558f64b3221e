/*
 * Component that only stores a settable reference to a TheCreature.
 */
using UnityEngine;

public class CustomColliderComp : MonoBehaviour {
    public TheCreature TheCreatureRef { get; set; }
}
