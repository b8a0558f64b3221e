/*
 * Part data that also records its body model type and part category.
 */
using UnityEngine;


public class CharacterPartsData : PartsData
{
	[SerializeField]
	public BodyType ModelType;
	[SerializeField]
	public CharacterPartsType PartsType;

}
