using UnityEngine;

/// <summary>
/// Update is empty; m_showFPS is not read here.
/// </summary>
public class FpsDisplayer : MonoBehaviour 
{
    #region Member Variable
    /// <summary>
    /// FPS 표시 및 숨김 제어되는 UI
    /// </summary>
    [SerializeField]
    private bool m_showFPS = true;

    #endregion // Member Variable    

    #region Method

	void Start () 
    {
	}
	
	
	void Update () 
    {
	}

    #endregion // Method
}
