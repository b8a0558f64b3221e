/*
 * Holds visual tuning values in a ScriptableObject: aim-selection outline and tint for PvP and
 * PvE, LoseCameraFov values, rank enchant colors and directional light entries. All access goes
 * through static properties backed by one shared instance, created lazily. On first use that
 * instance is loaded by name through ResourceLoader or, when the load yields no DrawCustomSetting,
 * created in memory with the field defaults. Each setter stores a new reference only when it
 * differs from the current one, and then calls DirtyEditor.
 */
using System;
using UnityEngine;

public sealed class DrawCustomSetting : ScriptableObject
{
    /// <summary>
    /// Name passed to ResourceLoader.Load by the Instance getter.
    /// </summary>
    const string SettingsAssetName = "DrawSettings";
    const string SettingsPath = "Resources";

    [Serializable]
    public class AimSelect
    {
        public float OutlineSize = 0.04f;
        public Color TintColor = new Color(0.4f, 1f, 0.3f);
        public Color OutlineColor = new Color(0.2f, 1f, 0.1f);
    }

    [Serializable]
    public class LoseCameraFov
    {
        public float COffsetY;
        public float DissolveTime = 2.5f;
        public float BTypeFov = 24;
        public float CTypeFov = 20;
        public float DTypeFov = 33;
        public float BOffsetY = 5;
        public float DOffsetY = -5;
    }

    [Serializable]
    public class DirectionLightInfo
    {
        public Color LightColor = new Color(1f, 1f, 0.98f); // 각각의 light의 hue, luminance
        public Vector3 direction = new Vector3(50f, 149f, 179f); // rotation
    }

    [SerializeField]
    private AimSelect pvpAimSelect;

    public static AimSelect PVPAimSelect
    {
        get => Instance.pvpAimSelect;
        set
        {
            // Reference comparison: assigning the same object skips the store. Editing fields of
            // the object returned by the getter changes the shared instance directly, without
            // going through the setter.
            if (Instance.pvpAimSelect != value)
            {
                Instance.pvpAimSelect = value;
                DirtyEditor();
            }
        }
    }

    [SerializeField]
    private AimSelect pveAimSelect;

    public static AimSelect PVEAimSelect
    {
        get => Instance.pveAimSelect;
        set
        {
            if (Instance.pveAimSelect != value)
            {
                Instance.pveAimSelect = value;
                DirtyEditor();
            }
        }
    }

    [SerializeField]
    private LoseCameraFov cameraFov;

    public static LoseCameraFov CameraFov
    {
        get => Instance.cameraFov;
        set
        {
            if (Instance.cameraFov != value)
            {
                Instance.cameraFov = value;
                DirtyEditor();
            }
        }
    }

    [SerializeField]
    private Color[] rankEnchantColors;

    public static Color[] RankEnchantColors
    {
        get => Instance.rankEnchantColors;
        set
        {
            // Only a different array reference counts as a change; writing into elements of the
            // current array bypasses this setter.
            if (Instance.rankEnchantColors != value)
            {
                Instance.rankEnchantColors = value;
                DirtyEditor();
            }
        }
    }

    [SerializeField]
    private DirectionLightInfo[] lightInfos = new DirectionLightInfo[3];

    public static DirectionLightInfo[] DirLightInfos
    {
        get => Instance.lightInfos;
        set
        {
            if (Instance.lightInfos != value)
            {
                Instance.lightInfos = value;
                DirtyEditor();
            }
        }
    }

    private static DrawCustomSetting instance;

    static DrawCustomSetting Instance
    {
        get
        {
            if (instance == null)
            {
                // The as cast yields null when the loaded asset is missing or of another type,
                // which leads to the fallback below.
                instance = ResourceLoader.Load(SettingsAssetName) as DrawCustomSetting;

                if (instance == null)
                {
                    // This fallback lives only in the static field, so values assigned to it last
                    // for the session.
                    instance = CreateInstance<DrawCustomSetting>();
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// Empty body, so the setters do nothing beyond replacing the field.
    /// </summary>
    static void DirtyEditor()
    {

    }
}
