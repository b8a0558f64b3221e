/*
 * A no-op cut scene that never reports playing and has no camera, so the queue in the manager
 * stops it on the frame after it starts.
 */
using UnityEngine;

internal class IdleCutScene : ICutScene
{
    public bool IsPlaying
    {
        get
        {
            return false;
        }
    }

    public Camera CutSceneCamera
    {
        get
        {
            return null;
        }
    }

    public void Play()
    {
    }

    public void PlayReverse()
    {
    }

    public void Stop()
    {
    }

    public void SetActive(bool isActive)
    {
    }

    public void Destroy()
    {
    }
}
