/*
 * Component whose only content is a public RuntimeAnimatorController field, assigned per
 * GameObject.
 */
using UnityEngine;

public class AnimationControllerDataWrapper : MonoBehaviour 
{
	public RuntimeAnimatorController animController;
}
