/*
 * Component whose only state is a public integer Number.
 */
using UnityEngine;

public class NotifyNum : MonoBehaviour {

    public int Number;
}
