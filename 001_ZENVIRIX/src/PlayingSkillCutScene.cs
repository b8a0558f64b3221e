/*
 * A cut scene that plays one Animation on its cut scene object and reports playing while that
 * animation runs. Play shows the object first. PlayReverse turns off the main scene camera handler
 * and plays the same default clip without changing the object's active state.
 */
using UnityEngine;

public class PlayingSkillCutScene : ICutScene
{
    #region Private Variables

    private GameObject cutSceneObject;

    private Animation animation;

    private GameObject Fx;

    bool isForward;
    #endregion
    #region Public Properties

    public Camera CutSceneCamera { get; private set; }

    public bool IsPlaying { get { if (!IsAnimationPlaying()) return false; return true; } }

    #endregion
    #region Private Method

    /// <summary>
    /// Returns false whenever no Animation is assigned.
    /// </summary>
    private bool IsAnimationPlaying()
    {
        if (animation == null) return false;

        if (this.animation.isPlaying) return true;

        return false;
    }
    #endregion Private Method

    #region Public Method

    public void Play()
    {
        if (cutSceneObject == null)
        {
            return;
        }

        isForward = true;

        cutSceneObject.SetActive(true);

        animation.Play();
    }

    public void PlayReverse()
    {
        if (cutSceneObject == null)
        {
            return;
        }

        isForward = false;

        MainSceneManager.CameraHandler.SetActive(false);

        animation.Play();
    }

    /// <summary>
    /// Only hides the object; the Animation stays assigned, so Play can start it again.
    /// </summary>
    public void Stop()
    {
        SetActive(false);
    }

    public void SetActive(bool isActive)
    {
        if (cutSceneObject != null)
        {
            cutSceneObject.SetActive(isActive);
        }
    }

    /// <summary>
    /// Destroys through GameObjectAllocator and leaves the reference in place.
    /// </summary>
    public void Destroy()
    {
        if (cutSceneObject != null)
        {
            GameObjectAllocator.Destroy(cutSceneObject);
        }
    }
    #endregion
}
