using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 스카이박스와 레이라리 라이트룩 기능을 위한 클래스 입니다. 
/// </summary>
[System.Serializable]
public class MapEnvironment
{
    // 스카이 박스 material
    public Material Skybox;

    /// <summary>
    /// This int becomes the float fog start distance. FogEnd defaults to 500.
    /// </summary>
    public int FogStart;

    // 밤 낮 전환 용도
    public bool isNight;

    // 블룸
    public bool isBloom;
	public Color[] materialColors;

    // 변수이름을 바꾸지 마시오.. 에디터에서 이부분은 건들면 안됩니다..

    [HideInInspector] public Color ambientColor = Color.gray;
    [HideInInspector] public float ambientIntensity = 0.3f;
    [HideInInspector] public Color dirLightColor = Color.white;
    [HideInInspector] public float dirLightIntensity = 1f;
    [HideInInspector] public Color fogColor = Color.white;
    [HideInInspector] public int FogEnd = 500;
    [HideInInspector] public float bloomPower = 1.2f;
    [HideInInspector] public float bloomThreshold = 0.8f;
    // 여기까지 건드리지 말아주세요..

	public void Setting(Light dirLight, GameObject[] effects, List<Material> mats)
	{
        // 렌더링 해상도가 낮을 경우 알파채널이 흔들릴수 있습니다.
        // ambientLight값은 알파 값이 1.f로 되어 있어야 합니다.                

        RenderSettings.ambientLight = ambientColor;


        // XXX: Map UM-DA Path :Project/EditorData/MP1.5/200_MapSettings 에서 다음의 값을 수정해 주세요
        RenderSettings.ambientIntensity = ambientIntensity;


		// 안개색, 시작 범위, 끝범위 수정하는 용도
		RenderSettings.fogColor = fogColor;
		RenderSettings.fogStartDistance = FogStart;
		RenderSettings.fogEndDistance = FogEnd;
		
		// Linear mode is required for the start and end distances above to take effect.
		RenderSettings.fogMode = FogMode.Linear;
        
		dirLight.color = dirLightColor;
		dirLight.intensity = dirLightIntensity;

        // effects must be non-null. The effects are shown only when this environment is night.
        for (int i = 0; i < effects.Length; i++)
        {
            effects[i].SetActive(isNight);
        }

        UnitySingleton<MainCameraRoot>.Instance.SetBloom(isBloom, bloomPower, bloomThreshold);

		// materialColors must be non-null. An empty array leaves the materials unchanged.
		if (materialColors.Length == 0)
		{
			return;
		}

        for (int i = 0; i < materialColors.Length; i++)
        {
            // Colours beyond mats.Count are skipped. With 3 colours and 2 materials, the third
            // colour is unused.
            if (i > mats.Count - 1)
            {
                continue;
            }
				mats[i].SetColor(ShaderPropertyIDs._Color, materialColors[i]);
				
        }
    }

    private void LightMapChange()
    {
        LightmapData[] newMaps = new LightmapData[1];

        newMaps[0] = new LightmapData();
        var path = "Lightmap-0_comp_light";

        newMaps[0].lightmapFar = ResourceLoader.Load(path, typeof(Texture2D)) as Texture2D;
        LightmapSettings.lightmaps = newMaps;
    }
}
