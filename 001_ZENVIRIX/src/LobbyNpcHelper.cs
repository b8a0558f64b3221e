/*
 * Plays a helper NPC's clips: Awake caches the Animation and makes Idle loop, and Reaction and
 * Levelup return to Idle through a queued cross-fade.
 */
using UnityEngine;
using UnityEngine.UI;

public class LobbyNpcHelper : MonoBehaviour
{
    private Animation helperAnimation;

    public Animation NPCAnimation { get { return helperAnimation; } }
    void Awake()
    {
        helperAnimation = GetComponent<Animation>();
        helperAnimation["Idle"].wrapMode = WrapMode.Loop;
    }

    internal void Idle()
    {
        helperAnimation.Play("Idle");
    }

	/// <summary>
	/// Returns false without restarting while Reaction is still playing.
	/// </summary>
	internal bool Reaction()
	{
		if (helperAnimation.IsPlaying("Reaction"))
			return false;

		helperAnimation.CrossFade("Reaction");
		helperAnimation.CrossFadeQueued("Idle");
        return true;
	}

	internal void Levelup()
	{
		helperAnimation.Play("LevelUp");
		helperAnimation.CrossFadeQueued("Idle");
	}

    internal void Hide()
    {
        gameObject.SetActive(false);
    }
}
