/*
 * Holds line-drawing settings: line and background colors plus write and blend flags.
 * ExecuteInEditMode makes it run in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class WireFrameRenderer : MonoBehaviour {
    public bool ZWrite = true;
    public bool AWrite = true;
    public bool blend = true;
    
    public Color lineColor, backgroundColor;
    
    Vector3[] lines;
    
    Material lineMaterial;
    MeshRenderer meshRenderer;
    
	void Start () {
	}
}
