/*
 * Runs a lobby options panel that shows Unity's current quality settings in UI controls and writes
 * each control change back into QualitySettings. Init must run once the lobby scene UI exists: it
 * moves the blocking overlay under that scene's UI camera, hides it, and loads the current values
 * into the controls. After that, the public handlers take each control's new value and apply it.
 * ShowPanel shows or hides the panel together with the overlay and swaps it with the open button.
 */
using UnityEngine;
using UnityEngine.UI;

public class QualitySettingControl : MonoBehaviour
{
	// 싱글턴으로 처리
	static QualitySettingControl instance = null;
	public static QualitySettingControl Instance
	{
		get
		{
			return instance;
		}
	}

	[SerializeField]
	private GameObject m_panel;

	[SerializeField]
	private Button m_openButton;

	[SerializeField]
	private Dropdown m_shadowResolutionDropdown;
	[SerializeField]
	private Dropdown m_shadowProjectionDropdown;
	[SerializeField]
	private Slider m_shadowDistanceSlider;
	[SerializeField]
	private Slider m_shadowNearPlaneOffsetSlider;
	[SerializeField]
	private Dropdown m_shadowCascadesDropdown;

	[SerializeField]
	private Dropdown m_vSyncDropdown;

	[SerializeField]
	private UIPanel m_blockingPanel;

	private void Awake()
	{
		// Each new instance overwrites the reference without any check, so the last one to wake
		// wins.
		instance = this;
	}

	void Start ()
	{
		
	}

	void Update ()
	{
		
	}

	void OnDestroy()
	{
		// 씬전환될 때 제거해 줌
		if (m_blockingPanel != null)
		{
			// Init moves the overlay under the UI camera, outside this object's hierarchy, so
			// destroying this object would otherwise leave it behind.
			Destroy(m_blockingPanel.gameObject);
		}
	}

	public void Init()
	{
		// Runs before the category setup, so the overlay is already placed and hidden before
		// anything can call ShowPanel.
		m_blockingPanel.transform.parent = Singleton<UIManager>.Instance.GetScene<LobbySceneUI>(0).uiCamera.transform;
		m_blockingPanel.gameObject.SetActive(false);

		InitFpsCategory();
		InitShadowCategory();
		InitOtherCategory();
	}

	#region Init
	private void InitFpsCategory()
	{
	}

	private void InitShadowCategory()
	{
		// The enum value is used directly as the dropdown index, so the dropdown options must be
		// listed in the same order as the enum.
		m_shadowResolutionDropdown.value = (int)QualitySettings.shadowResolution;
		m_shadowProjectionDropdown.value = (int)QualitySettings.shadowProjection;
		m_shadowDistanceSlider.value = QualitySettings.shadowDistance;
		m_shadowNearPlaneOffsetSlider.value = QualitySettings.shadowNearPlaneOffset;
		// Integer division maps 2 cascades to index 1 and 4 cascades to index 2.
		m_shadowCascadesDropdown.value = QualitySettings.shadowCascades / 2;
	}

	private void InitOtherCategory()
	{
		m_vSyncDropdown.value = QualitySettings.vSyncCount;
	}
	#endregion

	// 패널 활성/비활성 처리
	public void ShowPanel(bool value)
	{
		// Blocking Panel도 활성/비활성
		if (value)
		{
			m_blockingPanel.gameObject.SetActive(true);

			m_panel.SetActive(true);
			m_openButton.gameObject.SetActive(false);
		}
		else
		{
			m_blockingPanel.gameObject.SetActive(false);

			m_panel.SetActive(false);
			m_openButton.gameObject.SetActive(true);
		}
	}

	#region FPS 처리
	// 주의 : Slider, Dropdown, Button 등의 이벤트는 Unity 에디터상 이벤트 레퍼런스에서 처리.

	public void OnFpsToggled(bool value)
	{
		UnitySingletonPersistent<DisplayFPS>.Instance.SetShow(value);
		UnitySingletonPersistent<DisplayFPS>.Instance.isDisplay = value;
	}
	#endregion

	#region Shadow 처리
	public void OnShadowDropdownChanged(int index)
	{
		Debug.Log("OnShadowDropdownChanged : index = " + index);
	}

	public void OnShadowResolutionDropdownChanged(int index)
	{
		Debug.Log("OnShadowResolutionDropdownChanged : index = " + index);
		// Reverses the enum-to-index mapping that InitShadowCategory uses.
		QualitySettings.shadowResolution = (ShadowResolution)index;
	}

	public void OnShadowProjectionDropdownChanged(int index)
	{
		Debug.Log("OnShadowProjectionDropdownChanged : index = " + index);
		QualitySettings.shadowProjection = (ShadowProjection)index;
	}

	public void OnShadowDistanceSliderChanged(float value)
	{
		// The slider value is applied unchanged, so the slider's own min and max are the only
		// limits.
		QualitySettings.shadowDistance = value;
		Debug.Log("OnShadowDistanceSliderChanged : value = " + value);
	}

	public void OnShadowNearPlaneOffsetChanged(float value)
	{
		QualitySettings.shadowNearPlaneOffset = value;
		Debug.Log("OnShadowNearPlaneOffsetChanged : value = " + value);
	}

	public void OnShadowCascadesDropdownChanged(int index)
	{
		// Reverses the Init mapping by doubling the index: index 1 gives 2 cascades and index 2
		// gives 4.
		QualitySettings.shadowCascades = index * 2;
		Debug.Log("OnShadowCascadesDropdownChanged : index = " + index);
	}
	#endregion

	#region Other 처리
	public void OnVSyncDropdownChanged(int index)
	{
		// 범위 : [0: off, 1: every frame, 2: every second frame]
		QualitySettings.vSyncCount = index;
	}
	#endregion
}
