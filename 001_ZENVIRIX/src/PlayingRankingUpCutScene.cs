/*
 * Wraps the League cut scene object. It is loaded from the character asset bundle under the
 * persistent cut scene manager, placed at 1000 on each axis and kept inactive until Play. Play
 * activates it, runs the scene animation and cross-fades the NPC from its League clip into a
 * looping Idle.
 */
using UnityEngine;
using PELVEDEX.Hwal2.Net;

public class PlayingRankingUpCutScene : ICutScene
{
    private GameObject cutSceneObject;
	private Animation animation;
	private GameObject npcObj;
	private Animation npcAnimation;

    public PlayingRankingUpCutScene()
    {
		cutSceneObject = GameObjectAllocator.Allocate("League", "character.assetbundle", UnitySingletonPersistent<CutSceneManager>.Instance.gameObject);
        cutSceneObject.transform.position = Vector3.one * 1000f;
		animation = cutSceneObject.GetComponent<Animation>();
        CutSceneCamera = cutSceneObject.GetComponentInChildren<Camera>();
		CutSceneCamera.useOcclusionCulling = false;

		// Unity's FindChild returns null when no child has that name, so the object must contain
		// Npc_LionKing or construction fails on the next line.
		npcObj = cutSceneObject.transform.FindChild("Npc_LionKing").gameObject;
		npcAnimation = npcObj.GetComponent<Animation>();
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
		npcAnimation.CrossFade("League");
		// Idle is queued to start after League ends and, being set to loop in the constructor,
		// keeps playing until Stop deactivates the object.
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
