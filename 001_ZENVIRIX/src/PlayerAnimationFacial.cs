/*
 * Plays facial animation clips by name on a legacy Animation component and keeps track of a base
 * clip to fall back to. SetBaseAnimationByName accepts a name only if the component holds a clip
 * for it. PlayAnimationByName, PlayBaseAnimation and OnPlayOnceAnimEnd all go through
 * _PlayAnimationByName, which starts the clip and records its name in curPlayingAnimName.
 * OnSetFaceAnimationComp rebuilds ListAnimClipReadOnly from the clips in the component's states.
 * ResetFaceAnimation zeroes the blend shapes on the renderer of the same object.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerAnimationFacial : MonoBehaviour
{
    public int			BlinkIntervalSec;
    public Animation	FaceAnimationComp;
    public List<AnimationClip>	ListAnimClipReadOnly;

    /// <summary>
    /// Holds the name last passed to Play; it starts empty and changes only when a non-empty name
    /// is played.
    /// </summary>
    private string	curPlayingAnimName	= string.Empty;
    public string	baseAnimName		= "Lobby";

    public void Awake()
    {
    }

    public bool IsPlaying() 
    {
        return FaceAnimationComp.isPlaying;
    }

    public void OnPlayOnceAnimEnd()
    {
        PlayAnimationByName(baseAnimName);
    }
    
    public void OnSetFaceAnimationComp()
    {
        // The list is cleared before the null check, so with no component it ends up empty instead
        // of keeping old clips.
        ListAnimClipReadOnly.Clear();

        if(FaceAnimationComp != null)
        {
            foreach (AnimationState animState in FaceAnimationComp)
            {
                ListAnimClipReadOnly.Add(animState.clip);
            }
        }
    }

    public void SetBaseAnimationByName(string name)
    {
        // A name with no clip on the component leaves the base name unchanged, so an unknown name
        // keeps "Lobby" as the base.
        if(FaceAnimationComp != null && FaceAnimationComp.GetClip(name) != null)
        {
            baseAnimName = name;
        }
    }

    void _PlayAnimationByName(string name)
    {
        // Null or empty names return early, so neither Play nor curPlayingAnimName is touched.
        if( string.IsNullOrEmpty(name) )
            return;

        FaceAnimationComp.Play(name);
        curPlayingAnimName = name;
    }

    public void PlayAnimationByName(string name)
    {
        if(FaceAnimationComp != null)
        {
            // 일단 본 애니 실행
            _PlayAnimationByName(name);
        }
    }
    
    public void ResetFaceAnimation()
    {
        if (FaceAnimationComp != null)
        {
            SkinnedMeshRenderer smr = FaceAnimationComp.gameObject.GetComponent<SkinnedMeshRenderer>();
            if(smr != null && smr.sharedMesh != null)
            {
                // Sets every blend shape of the shared mesh to weight 0 on this renderer, which
                // clears weights left by earlier clips.
                for (int i = 0; i < smr.sharedMesh.blendShapeCount; ++i)
                {
                    smr.SetBlendShapeWeight(i, 0.0f);
                }
            }
        }
    }
    
    public void PlayBaseAnimation()
    {
        // An empty base name plays nothing.
        if(baseAnimName.Length > 0 && FaceAnimationComp != null)
        {
            _PlayAnimationByName(baseAnimName);
        }
    }
    
    public void PlayBaseAnimation(string baseAnimName)
    {
        // The parameter hides the field; if no clip has that name, the previous base clip is
        // replayed.
        SetBaseAnimationByName(baseAnimName);
        PlayBaseAnimation();
    }

    void Update()
    {
        if(Input.GetKeyUp(KeyCode.U))
        {
            PlayAnimationByName("face1anim");
        }

        // 기본 애니가 없으면 얼굴 애니 플레이를 할 수가 없다..
        if(FaceAnimationComp == null)
            return;

        if(curPlayingAnimName.CompareTo(baseAnimName) != 0)
        {
            if(!FaceAnimationComp.IsPlaying(curPlayingAnimName))
            {
            }
        }
    }
}
