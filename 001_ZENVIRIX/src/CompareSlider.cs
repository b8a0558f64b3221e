/*
 * Shows a value on up to three stacked sliders. With one value only the equal graph is filled.
 * With two values the less or more graph also shows, marking how a sample differs from the set
 * value.
 */
using UnityEngine;

using System.Collections;

public class CompareSlider : MonoBehaviour
{
    [SerializeField]
    private UISlider _EqualGraph;

    [SerializeField]
    private UISlider _LessGraph;

    [SerializeField]
    private UISlider _MoreGraph;

    Coroutine _tempRoutine;
    public void SetSlider(float setValue)
    {
        if (_LessGraph != null)
            _LessGraph.gameObject.SetActive(false);
        if (_MoreGraph != null)
            _MoreGraph.gameObject.SetActive(false);

        _EqualGraph.gameObject.SetActive(true);
        _EqualGraph.value = setValue;
    }

    /// <summary>
    /// Unlike the one-value overload, this one uses all three sliders without null checks, so each
    /// must be assigned.
    /// </summary>
    public void SetSlider(float fSample, float setValue)
    {
        // The equal graph always holds the smaller value. Example: sample 0.8 and value 0.5 show
        // the less graph at 0.8 behind 0.5; sample 0.3 and value 0.6 show the more graph at 0.6
        // behind 0.3.
        if (fSample > setValue)
        {
            _LessGraph.gameObject.SetActive(true);
            _MoreGraph.gameObject.SetActive(false);
            _EqualGraph.gameObject.SetActive(true);
            _LessGraph.value = fSample;
            _EqualGraph.value = setValue;
        }
        else if (fSample < setValue)
        {
            _LessGraph.gameObject.SetActive(false);
            _MoreGraph.gameObject.SetActive(true);
            _EqualGraph.gameObject.SetActive(true);
            _MoreGraph.value = setValue;
            _EqualGraph.value = fSample;
        }
        else
        {
            _LessGraph.gameObject.SetActive(false);
            _MoreGraph.gameObject.SetActive(false);
            _EqualGraph.gameObject.SetActive(true);
            _EqualGraph.value = setValue;
        }
    }

    public IEnumerator DelaySlider(float setting, UISlider go)
    {
        yield return new WaitForEndOfFrame();

        StopCoroutine(_tempRoutine);
    }
}
