/*
 * Holds the character's size type, prefab type and death flag, with no behaviour.
 */
using UnityEngine;

[RequireComponent(typeof(AnimationSystem))]
public class PlayerComposition : MonoBehaviour
{
	public CharacterSizeType sizeType;
	public PlayerPrefabType prefabType;
	public bool hasDeath;
}
