/*
 * Spawns test copies of an effect. Each OnFxGen clones m_fx, parents the clone under this object,
 * places it at a random point ahead of the main camera and records it in m_fxGoList. OnFxClear or
 * OnDestroy can then destroy every clone. OnPause toggles the shared GamePauseControl and swaps
 * the button label, and OnDestroy also clears that pause state.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class FxTestTool : MonoBehaviour
{
    /// <summary>
    /// The button label names the action the next press performs, so it reads Resume while paused.
    /// </summary>
    private const string c_Pause = "Pause";
    private const string c_Resume = "Resume";

    [SerializeField] private GameObject m_fx;
    [SerializeField] private Text m_pauseBtnText;
    [SerializeField] private Text m_fxNameText;
    [SerializeField] private float m_distance = 10f;
    [SerializeField] private float m_radius = 1.5f;
    private List<GameObject> m_fxGoList = new List<GameObject>();

	private void Start()
    {
        m_fxNameText.text = m_fx.name;
    }

    private void OnDestroy()
    {
        ClearFx();
        UnitySingleton<GamePauseControl>.Instance.Clear();
    }

    private void Update()
    {
    }

    public void OnPause()
    {
        if ( UnitySingleton<GamePauseControl>.Instance.isPause == true )
        {
            UnitySingleton<GamePauseControl>.Instance.Resume();
            m_pauseBtnText.text = c_Pause;
        }
        else
        {
            UnitySingleton<GamePauseControl>.Instance.Pause();
            m_pauseBtnText.text = c_Resume;
        }
    }

    public void OnFxGen()
    {
        CreateFxRandomPos();
    }

    private void CreateFxRandomPos()
    {
        if (m_fx == null)
        {
            return;
        }

        GameObject go = Object.Instantiate(m_fx) as GameObject;
        go.transform.parent = this.transform;
        go.transform.position = MakeFxPosition();
        go.SetActive(true);

        m_fxGoList.Add(go);
    }

    private Vector3 MakeFxPosition()
    {
        Transform cameraTs = Camera.main.transform;
        // With m_distance 10 and m_radius 1.5, the effect lands within 1.5 of a point 10 units
        // ahead, so between 8.5 and 11.5 units from the camera.
        Vector3 pos = cameraTs.position + cameraTs.forward * m_distance;
        pos = pos + Random.insideUnitSphere * m_radius;
        return pos;
    }

    public void OnFxClear()
    {
        ClearFx();
    }

    private void ClearFx()
    {
        for (int i = 0; i < m_fxGoList.Count; ++i)
        {
            Destroy(m_fxGoList[i]);
            m_fxGoList[i] = null;
        }

        m_fxGoList.Clear();
    }
}
