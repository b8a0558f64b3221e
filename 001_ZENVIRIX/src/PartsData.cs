/*
 * Serialized mesh, material and bone names that PartsAttachment binds onto a skeleton.
 */
using UnityEngine;

public class PartsData : MonoBehaviour
{
    [SerializeField]
	public Material material;
	[SerializeField]
    public Mesh mesh;
	[SerializeField]
    public string[] bones;	
}
