/*
 * Part data that also records the vehicle body type it belongs to.
 */
using UnityEngine;


public class VehiclePartsData : PartsData
{
	[SerializeField]
	public VehicleBodyType ModelType;
}
