/*
 * Pulses the tint of this object's renderer material between two colors each frame, after swapping
 * in a named shader at start. If any lookup in Start fails, material can stay null or keep its own
 * shader, and a null material makes Update do nothing. OnDestroy puts the initial tint back.
 */
using UnityEngine;

public class ArrowCastingEffect : MonoBehaviour {
    Material material;

    public Color InitialTint = Color.black;
    public Color FinalTint = Color.gray;
    public string ShaderName = "Custom/UnlitTint";
    public float SpeedFactor = 12f;

    // Use this for initialization
    void Start() {
        var r = GetComponent<Renderer>();
        if(r== null) {
            BattleLog.LogError("No Renderer. name:{0}", name);
            return;
        }

        // Renderer.material gives this renderer its own material instance, so the tinting affects
        // only this object.
        material = GetComponent<Renderer>().material;
        if(material == null) {
            BattleLog.LogError("No material. name:{0}", name);
            return;
        }

        Shader s = Shader.Find(ShaderName);
        if(s == null) {
            BattleLog.LogError("No shader found. name:{0}, shaderName:{1}", name, ShaderName);
            return;
        }
        material.shader = s;
    }

    // Update is called once per frame
    void Update() {
        if (material == null)
            return;
        // Maps the sine from [-1, 1] to [0, 1]. With SpeedFactor 12, one full pulse takes 2π/12 ≈
        // 0.52 seconds.
        float lerp = (Mathf.Sin(Time.time * SpeedFactor) + 1f) * 0.5f;
        Color c = Color.Lerp(InitialTint, FinalTint, lerp);
        material.SetColor(ShaderPropertyIDs._TintColor, c);
    }

    void OnDestroy() {
        if (material != null) {
            material.SetColor(ShaderPropertyIDs._TintColor, InitialTint);
        }
    }
}
