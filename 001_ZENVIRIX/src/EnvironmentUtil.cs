/*
 * Applies l_MapEnvironment rows (fog, ambient and light colours, skybox, weather and footprint
 * effects) when an EnvChangeEvent arrives, and undoes them on EnvResetEvent or destruction by
 * restoring the colours captured in Start. The lobby case steps to the next lobby row and stores
 * its position and the hour in PlayerPrefs, which a recover event reads back. A spawned weather
 * effect starts under this object and, outside the lobby, FixedUpdate reparents it to the move
 * field in PVP or to the player's vehicle skeleton otherwise.
 */
using System;
using UnityEngine;
using Events;
using System.Collections.Generic;

public class EnvironmentUtil : MonoBehaviour
{
    public int randomTime = 2;

    /// <summary>
    /// Filled in Start by MapType, keeping table order.
    /// </summary>
    private List<l_MapEnvironment> lobbyList = new List<l_MapEnvironment>();
    private List<l_MapEnvironment> pvpLobbyList = new List<l_MapEnvironment>();
    private List<l_MapEnvironment> pvpList = new List<l_MapEnvironment>();
    
    /// <summary>
    /// These MapType values double as EnvChangeEvent types and as curType.
    /// </summary>
    public const int LOBBY_INDEX = 1;
    public const int PVP_INDEX = 2;
    public const int PVPLOBBY_INDEX = 3;
    /// <summary>
    /// Stores a position in lobbyList, not a row Id; the second key stores the hour when it was
    /// saved.
    /// </summary>
    private const string PP_KEY = "EnvironmentKey";
    private const string PP_KEY_H = "EnvironmentTime";

    public int envIndex = 0;
    public Light dirLight = null;

    private int curIndex = 0;
    private int curType = 0;
    private int curTime = 0;

    private Color oldAmbientColor = Color.white;
    private Color oldLightColor = Color.white;

    private GameObject weatherEffect = null;
    private l_MapEnvironment curEnvData = null;
    private bool sceneActiveWeather = false;

    // Use this for initialization
    void Start()
    {
        lobbyList = l_MapEnvironment.List.FindAll(x => x.MapType == LOBBY_INDEX);
        pvpLobbyList = l_MapEnvironment.List.FindAll(x => x.MapType == PVPLOBBY_INDEX);
        pvpList = l_MapEnvironment.List.FindAll(x => x.MapType == PVP_INDEX);
        EventManager.AddListener<EnvChangeEvent>(OnEnvironmentChange);
        EventManager.AddListener<EnvResetEvent>(OnReset);

        if (PlayerPrefs.HasKey(PP_KEY))
        {
            curIndex = PlayerPrefs.GetInt(PP_KEY);
            curTime = PlayerPrefs.GetInt(PP_KEY_H);
        }

        // Captured before any environment is applied, so Clear can restore them.
        oldAmbientColor = RenderSettings.ambientSkyColor;
        if(dirLight != null)
        {
            oldLightColor = dirLight.color;
        }
    }

    void OnDestroy()
    {
        Clear(true);
        EventManager.RemoveListener<EnvResetEvent>(OnReset);
        EventManager.RemoveListener<EnvChangeEvent>(OnEnvironmentChange);
    }

    void OnReset(EnvResetEvent evt)
    {
        Clear(false);
    }

    void OnEnvironmentChange(EnvChangeEvent evt)
    {
        int index = evt.index;
        l_MapEnvironment envData = null;
        // Recovery reads the saved lobby position and takes that row's Id; for the PVP lobby it
        // looks up Id plus 10000 (lobby Id 5 becomes 10005) and, if absent, shows a popup with
        // that number and falls back to the lobby row.
        if (evt.isRecover)
        {
            curIndex = PlayerPrefs.GetInt(PP_KEY);
            index = lobbyList[curIndex].Id;
            if(evt.type == PVPLOBBY_INDEX)
            {
                int arenaIndex = index + 10000;
                envData = pvpLobbyList.Find(x => x.Id == arenaIndex);
                if(envData == null)
                {
                    string title = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE);
                    string msg = LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.Error_MapEnvironment);
                    Singleton<UIManager>.I.ShowLabelOnlyPopup(title, arenaIndex.ToString() + msg, E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null);
                    envData = lobbyList.Find(x => x.Id == index);
                }
            }
            else
            {
                envData = lobbyList.Find(x => x.Id == index);
            }
        }
        else if (evt.type == LOBBY_INDEX)
        {
            // Wraps to the first row: with 3 lobby rows and curIndex 2, next becomes 0.
            int next = curIndex + 1;
            if(next >= lobbyList.Count)
            {
                next = 0;
            }
            index = lobbyList[next].Id;
            envData = lobbyList.Find(x => x.Id == index);
            PlayerPrefs.SetInt(PP_KEY, next);
            PlayerPrefs.SetInt(PP_KEY_H, DateTime.Now.Hour);
        }
        else if (evt.type == PVP_INDEX)
        {
            // The event index is used as a row Id here; no match leaves envData null and nothing
            // is applied.
            envData = pvpList.Find(x => x.Id == index);
        }
        else if(curType == LOBBY_INDEX)
        {
            envData = lobbyList[UnityEngine.Random.Range(0, lobbyList.Count)];
        }
        else if (curType == PVPLOBBY_INDEX)
        {
            envData = pvpLobbyList[UnityEngine.Random.Range(0, pvpLobbyList.Count)];
        }
        else
        {
            envData = pvpList[UnityEngine.Random.Range(0, pvpList.Count)];
        }

        // Type 0 leaves the remembered type unchanged. The type is taken before the setting is
        // applied, so the new weather is placed for the new mode.
        if(evt.type != 0)
        {
            curType = evt.type;
        }

        if(envData != null)
        {
            SetEnvSetting(envData);
        }
    }

    /// <summary>
    /// bForce is sent inverted as the second RunEffectEvent argument: destruction and new settings
    /// pass true, a reset event passes false.
    /// </summary>
    public void Clear(bool bForce)
    {
        if( weatherEffect != null )
            Destroy( weatherEffect );

        RenderSettings.fog = false;

        weatherEffect = null;

        EventManager.TriggerEvent(new RunEffectEvent(false, !bForce, null));

        RenderSettings.ambientSkyColor = oldAmbientColor;
        if(dirLight != null)
        {
            dirLight.color = oldLightColor;
            // Intensity returns to a fixed 0.9 rather than to a captured value.
            dirLight.intensity = 0.9f;
        }

        curEnvData = null;
        sceneActiveWeather = false;
    }

    private void SetEnvSetting(l_MapEnvironment envData)
    {
        // Reference comparison: re-sending the row already applied does nothing.
        if (curEnvData == envData)
            return;

        // Clear(true) removes the previous weather, turns fog off, restores colours and sends
        // RunEffectEvent with false before the new row is applied.
        Clear(true);

        RenderSettings.fog = true;
        RenderSettings.fogMode = FogMode.Linear;
        RenderSettings.fogColor = MapUtil.ConvertToColor( envData.FogRGB, '.' );
        RenderSettings.fogStartDistance = envData.FogDistanceMin;
        RenderSettings.fogEndDistance = envData.FogDistanceMax;

        RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Trilight;
        RenderSettings.ambientIntensity = 0.4f;
        RenderSettings.ambientSkyColor = MapUtil.ConvertToColor(envData.AmbientRGB, '.');

        if (envData.IsDirectionalLight == 1 && dirLight != null )
        {            
            dirLight.color = MapUtil.ConvertToColor(envData.DirectionalLightRGB, '.');
            // Brightness is a percentage, e.g. 80 gives intensity 0.8; it applies only when
            // IsDirectionalLight is 1.
            dirLight.intensity = 0.01f * envData.DirectionalLightBright;
        }
     
        if( !StringUtilEx.IsNullOrEmpty( envData.SkyBoxName ) )
        {
            var skybox = ResourceLoader.LoadType<Material>(envData.SkyBoxName, "scenebattle.assetbundle");
            RenderSettings.skybox = skybox;
        }

        if( !StringUtilEx.IsNullOrEmpty( envData.WeatherName ) )
        {
            var weatherPrefab = ResourceLoader.Load(envData.WeatherName, "scenebattle.assetbundle");
            ChangeWeatherEffect(weatherPrefab);
        }

        if( !StringUtilEx.IsNullOrEmpty( envData.FootprintEffectName ) )
        {
            var wheelbrushPrefab = ResourceLoader.Load(envData.FootprintEffectName, "scenebattle.assetbundle");
            if (wheelbrushPrefab != null)
            {
                // The footprint prefab is sent only if it loaded.
                EventManager.TriggerEvent(new RunEffectEvent(true, true, wheelbrushPrefab));
            }
        }

        // Set last, so the same-row check above compares against what was fully applied.
        curEnvData = envData;
    }

    private void ChangeWeatherEffect( GameObject prefab )
    {
        if (prefab == null)
            return;

        weatherEffect = Instantiate(prefab) as GameObject;
        weatherEffect.transform.SetParent( transform );

        // Type 1 is the lobby; there the effect stays under this object, elsewhere FixedUpdate
        // reparents it.
        if( curType != 1 )
        {
            sceneActiveWeather = true;
        }
    }

    void FixedUpdate()
    {
        // Nothing moves until a MapEngine exists and a weather effect is waiting.
        if (!sceneActiveWeather || weatherEffect == null || !UnitySingleton<MapEngine>.ExistInstance())
            return;

        if(curType == PVP_INDEX)
        {
            if (UnitySingleton<MoveField>.ExistInstance())
            {
                ChangeParent(weatherEffect.transform, UnitySingleton<MoveField>.Instance.transform);
                sceneActiveWeather = true;
            }
        }
        else
        {
            if(Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject != null)
            {
                ChangeParent(weatherEffect.transform, Singleton<ModelManager>.Instance.MyVechicle.SkeletalGameObject.transform);
                sceneActiveWeather = true;
            }
        }
    }

    private void ChangeParent(Transform tobj, Transform parentTrans)
    {
        // Only a real parent change resets the local transform, so repeated calls with the same
        // parent leave it untouched.
        if (tobj.parent != parentTrans)
        {
            tobj.SetParent(parentTrans);
            tobj.localPosition = Vector3.zero;
            tobj.localRotation = Quaternion.identity;
            tobj.localScale = Vector3.one;
        }
    }
}
