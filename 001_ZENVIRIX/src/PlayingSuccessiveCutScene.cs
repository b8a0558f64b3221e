/*
 * Wraps the Consecutive cut scene object from the character asset bundle. It is built under the
 * persistent cut scene manager, parked at 1000 on each axis and left inactive. Play activates it,
 * runs the camera child's animation and cross-fades the root's clips from Consecutive into Idle.
 */
using UnityEngine;
using PELVEDEX.Hwal2.Net;

public class PlayingSuccessiveCutScene : ICutScene
{
    private GameObject cutSceneObject;
	private Animation animation;
	private GameObject npcObj;
	private Animation npcAnimation;

	public PlayingSuccessiveCutScene()
    {
		cutSceneObject = GameObjectAllocator.Allocate("Consecutive", "character.assetbundle", UnitySingletonPersistent<CutSceneManager>.Instance.gameObject);
        cutSceneObject.transform.position = Vector3.one * 1000f;
        CutSceneCamera = cutSceneObject.GetComponentInChildren<Camera>();
		CutSceneCamera.useOcclusionCulling = false;
		// The scene animation sits on the Camera_Consecutive child, so that child must exist when
		// the object is built.
		animation = cutSceneObject.transform.FindChild("Camera_Consecutive").GetComponent<Animation>();

		// Here the NPC animation is the root object's own Animation, unlike the League scene,
		// which uses a named child.
		npcObj = cutSceneObject;
		npcAnimation = npcObj.GetComponent<Animation>();
		// Consecutive plays once so that the queued Idle, which loops, can take over after it.
		npcAnimation["Consecutive"].wrapMode = WrapMode.Once;
		npcAnimation["Idle"].wrapMode = WrapMode.Loop;
        cutSceneObject.SetActive(false);
    }

    public Camera CutSceneCamera { get; private set; }

    public bool IsPlaying { get { return IsAnimationPlaying(); } }

	private bool IsAnimationPlaying()
	{
		if (animation == null || npcAnimation == null)
		{
			return false;
		}

		return true;
	}

	public void Play()
    {
        if (cutSceneObject == null) return;
        SetActive(true);

        animation.Play();
        npcAnimation.CrossFade("Consecutive");
        npcAnimation.CrossFadeQueued("Idle");
    }

    public void PlayReverse()
    {
        if (cutSceneObject == null) return;
    }

    public void Stop()
    {
        if (cutSceneObject == null) return;
        SetActive(false);
    }

    public void UpdateCamera(Camera camera) {}

    public void SetActive(bool isActive)
    {
        if (cutSceneObject != null)
        {
            cutSceneObject.SetActive(isActive);
        }
    }

    public void Destroy()
    {
        if (cutSceneObject != null)
        {
            GameObjectAllocator.Destroy(cutSceneObject);
        }
    }
}
