/*
 * Drives a monster's breakable-part visuals. `Start` collects the body skinned renderers and the
 * mesh renderers of fragile colliders, grouping the fragile ones by `HitPoint`, and makes one
 * burn-material copy per collected renderer. `BreakParts` marks a group as damaged, giving it a
 * red rim pulsed in `FixedUpdate`, or as broken, which queues it to be exploded one at a time
 * whenever no explosion is starting. `DeathDissolve` swaps every renderer onto its burn copy, and
 * `Update` then drives the slice amount over the given delay. `Start` must have run before
 * `BreakParts`, `ChangeMaterial` or `DeathDissolve`, since it fills the lists they use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Exploder;

public class MonsterFragileSystem : MonoBehaviour {
	public GameObject shadowObj;
	/// <summary>
	/// Body renderers come first, then fragile mesh renderers. `listBurnMatInst` and
	/// `ChangeMaterial` share these indices.
	/// </summary>
	private readonly List<Renderer> renderList = new List<Renderer>();
	public SkinnedMeshRenderer[] bodyRenders;
	public MonsterColliderData[] fragiles;
	public Shader fragileShader;
	private readonly List<MeshRenderer> damageRenders = new List<MeshRenderer>();
	private Dictionary<HitPoint, List<MeshRenderer>> fragileDictionary;
	public GameObject[] hideEffects;
	private readonly Color damageColor = new Color(1.0f, 0.1f, 0.1f, 1.0f);
	/// <summary>
	/// Seconds for one half of the damage pulse, either fading in or fading out.
	/// </summary>
	private readonly float ToggleTime = 0.5f;
	private ExploderObject _exploder;
    public ExploderObject Exploder {
        get {
            if (ExploderSingleton.ExploderInstance == null)
                _exploder = GameObjectAllocator.AllocatePool("Exploder", "scenebattle.assetbundle").GetComponent<ExploderObject>();
            else
                _exploder = ExploderSingleton.ExploderInstance;
            return _exploder;
        }
    }
	private bool toggleState;
	private float elaspedTime = 0.0f;
	private bool isDeath = false;
	private float dissolvePeriodTime = 0.0f;
	private float dissolveTime = 0.0f;
	private List<Material> dissolveMaterials = new List<Material>();
	private Material burnMat = null;
	private List<Material> listBurnMatInst = null;
	private Queue<GameObject> qBreakingObjInst = null;
	/// <summary>
	/// Starts at finished so the first queued part can explode immediately.
	/// </summary>
	private ExploderObject.ExplosionState CurExplosionState = ExploderObject.ExplosionState.ExplosionFinished;
	
   /// <summary>
   /// Linear search over `fragiles`. A collider not listed there returns false.
   /// </summary>
   public bool IsFragilePart(Collider collider) {
		MonsterColliderData d = Array.Find(fragiles, x => x.Collider == collider);
		if (d != null)
			return true;
        return false;
    }
    private void Awake() {
		fragileDictionary = new Dictionary<HitPoint, List<MeshRenderer>>();
		listBurnMatInst = new List<Material>();
		qBreakingObjInst = new Queue<GameObject>();
		CurExplosionState = ExploderObject.ExplosionState.ExplosionFinished;
		// Reading the property makes sure an exploder exists before the first part breaks.
		ExploderObject exploder = Exploder;
    }
	/// <summary>
	/// Destroys only the burn copies that `DeathDissolve` put into use.
	/// </summary>
	private void OnDestroy() {
		for(int i=0; i<dissolveMaterials.Count; ++i) {
			DestroyImmediate(dissolveMaterials[i]);
			dissolveMaterials[i] = null;
		}
		dissolveMaterials.Clear();
	}
	
    private void Start()
    {
        for(int i = 0; i < bodyRenders.Length; i++) {
			bodyRenders[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			renderList.Add(bodyRenders[i]);
		}

		// Entries without a collider are skipped. A collider without a `MeshRenderer` still
		// creates an empty list for its part type.
		for(int i = 0; i < fragiles.Length; i++) {
			MonsterColliderData s = fragiles[i];
			if (s.Collider) {
				List<MeshRenderer> ss;
				if (!fragileDictionary.TryGetValue(s.PartType, out ss)) {
					ss = new List<MeshRenderer>();
					fragileDictionary.Add(s.PartType, ss);
				}
				MeshRenderer renderer = s.Collider.gameObject.GetComponent<MeshRenderer>();
				if (renderer != null) {
					fragileDictionary[s.PartType].Add(renderer);
					renderList.Add(renderer);
				}
			}
		}
		
		// Above quality 1, the blob shadow object is hidden and body meshes cast shadows.
		if (Singleton<OptionInfo>.I.Quality > 1) {
			if(shadowObj != null)
				shadowObj.SetActive(false);
			
			for(int i=0; i<bodyRenders.Length; ++i)
				bodyRenders[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
		}

		burnMat = ResourceLoader.Load<Material>("Shaders/MonsterBurn");
		Material burnMatInst = null;
		// One copy per renderer, at the same index, so `DeathDissolve` can pair them up.
		for(int i=0; i<renderList.Count; ++i) {
			burnMatInst = new Material(burnMat);
			listBurnMatInst.Add(burnMatInst);
		}
	}
	/// <summary>
	/// Part types with no registered renderers are ignored.
	/// </summary>
	public void BreakParts(HitPoint parts, BreakablePartsStatus state) {
		List<MeshRenderer> pp;
		if (fragileDictionary.TryGetValue(parts, out pp)) {
			for (int i = 0; i < pp.Count; ++i)
				UpdatePartStatus(pp[i], state);
		}
	}
	#region evnet
	/// <summary>
	/// For a name such as `x/5`, the child found by `x` is used with an interval of 0.5, and
	/// without a slash the interval is 1. Parse and lookup errors are logged rather than thrown.
	/// </summary>
	public void RadialEffect(string name) {
		try {
			string[] strArray = name.Split('/');
			Transform target = CommonUtility.FindChildObjectByKey(transform, strArray[0]);
			float interval = 1f;
			if(strArray.Length > 1)
				interval = 0.1f * int.Parse(strArray[1]);
			UnitySingleton<MainCamera>.I.SetRadialBlur(true, target, interval, 0.4f);
			return;
		} catch(Exception exception) {
			Debug.LogException(exception);
		}
	}
	/// <summary>
	/// For `3/5`, strength is 0.3 and duration 0.5. A value with no slash does nothing, and a
	/// non-numeric part throws a `FormatException`.
	/// </summary>
	public void ShakeEffect(string name) {
		string[] strArray = name.Split('/');
		if(strArray.Length <= 1)
			return;
		float strength = 0.1f * int.Parse(strArray[0]);
		float duration = 0.1f * int.Parse(strArray[1]);
		UnitySingleton<CameraEffect>.Instance.StartShake(ShakeStyle.UnstableAim, strength, 1f, duration, 0, 0, 0, 0f);
	}
	#endregion
	#region 파괴 관련
	/// <summary>
	/// Damaged renderers are registered once and tinted on their shared material. Broken ones stop
	/// pulsing and join the explosion queue.
	/// </summary>
	private void UpdatePartStatus(MeshRenderer mr, BreakablePartsStatus state) {
		switch (state) {
			case BreakablePartsStatus.Damaged:
				if (!damageRenders.Contains(mr)) {
					damageRenders.Add(mr);
					Material m = mr.sharedMaterial;
					m.SetColor(ShaderPropertyIDs._RimColor, damageColor);
					m.SetFloat(ShaderPropertyIDs._RimPower, 0.5f); //시작할때 Dot(viewDir, normal) = 0 이라서 나오 가장 앞면을 감싸는 면이 없음
				}
				break;
			case BreakablePartsStatus.Broken:
				Explodable et = mr.GetComponent<Explodable>();
                if (et != null)
                {
                    et.ApplyExplodableShader();
                }
				damageRenders.Remove(mr);
				qBreakingObjInst.Enqueue(mr.gameObject);
				break;
		}
	}
	#endregion
	/// <summary>
	/// `t` climbs from 0 to 1 over 0.5 s, then the timer resets and the toggle flips, so the next
	/// cycle runs from 1 to 0. After 0.25 s, for example, the alpha is 0.5 on a rising cycle.
	/// </summary>
	private void FixedUpdate() {
        if (damageRenders.Count > 0) {
			//1. 발광 관련
            elaspedTime += Time.deltaTime;
            float t = elaspedTime / ToggleTime;
            if (t >= 1.0f) {
                t = 1.0f;
                elaspedTime = 0.0f;
            }
            if (toggleState)
                t = 1.0f - t;
            Color color = new Color(damageColor.r, damageColor.g, damageColor.b, t);
            for (int i = 0; i < damageRenders.Count; ++i) {
                MeshRenderer mr = damageRenders[i];
                mr.sharedMaterial.SetColor(ShaderPropertyIDs._RimColor, color);
            }
            if (elaspedTime == 0.0f)
                toggleState = !toggleState;
        }
		// At most one broken part is dequeued per fixed step, and none while an explosion is
		// reported as starting.
		if(qBreakingObjInst.Count > 0) {
			if(CurExplosionState != ExploderObject.ExplosionState.ExplosionStart) {
				GameObject go = qBreakingObjInst.Dequeue();
				StartCoroutine(RequestExplodeObject(go, new ExploderObject.OnExplosion(OnExplosion), new ExploderObject.OnExplosionStateUpdate(OnExplosionStateChanged)));
			}
		}
	}
	#region Shader Param Setting
	/// <summary>
	/// Writes to shared materials, so every renderer using the same material changes too.
	/// </summary>
	public void ChangeGlowParam(Color color, float timeRate) {
        for (int i = 0; i < renderList.Count; ++i) {
            Material m = renderList[i].sharedMaterial;
			m.SetColor(ShaderPropertyIDs._Glowcolor, color);
			m.SetFloat(ShaderPropertyIDs._TimeRate, timeRate);
        }
    }
	#endregion
	#region 파괴 및 사라지는 효과
	private void OnExplosionStateChanged(ExploderObject.State state, GameObject targetObject) {
		if (state == ExploderObject.State.Preprocess) {
			Exploder.transform.position = ExploderUtils.GetCentroid(targetObject);
			Exploder.MainCentroid = Exploder.transform.position;
		}
	}
	/// <summary>
	/// Tracks only start and finish so `FixedUpdate` can gate the queue.
	/// </summary>
	private void OnExplosion(float time, ExploderObject.ExplosionState state) {
		if (state == ExploderObject.ExplosionState.ExplosionStart)
			CurExplosionState = state;
		else if (state == ExploderObject.ExplosionState.ExplosionFinished) {
			CurExplosionState = state;
		}
	}
	private IEnumerator RequestExplodeObject(GameObject obj, ExploderObject.OnExplosion onExplosion, ExploderObject.OnExplosionStateUpdate onExplosionStateUpdate) {
		yield return null; //한 프레임 Skip
		ExplodeObject(obj, onExplosion, onExplosionStateUpdate);
		yield return null; //한 프레임 Skip
	}
	private void ExplodeObject(GameObject obj, ExploderObject.OnExplosion onExplosion, ExploderObject.OnExplosionStateUpdate onExplosionStateUpdate) {
		if (Exploder) {
			Exploder.Active();
			Exploder.Radius = 1f;
			Exploder.Explode(onExplosion, onExplosionStateUpdate, obj);
		}
	}
	/// <summary>
	/// Indices at or past the renderer count are ignored.
	/// </summary>
	public void ChangeMaterial(int index, Material mat) {
		if(index >= renderList.Count)
			return;
		renderList[index].sharedMaterial = mat;
	}
	/// <summary>
	/// Clearing the damage list stops the rim pulse. Each burn copy takes over its renderer's main
	/// texture before replacing the material.
	/// </summary>
	public void DeathDissolve(float delayTime) {
		damageRenders.Clear();
		
		isDeath = true;
		dissolveTime = 0.0f;
		dissolvePeriodTime = delayTime;
		if (shadowObj != null)
			shadowObj.SetActive(false);

		for(int i=0; i<renderList.Count; ++i) {
			renderList[i].shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
			listBurnMatInst[i].SetTexture(ShaderPropertyIDs._MainTex, renderList[i].sharedMaterial.GetTexture(ShaderPropertyIDs._MainTex));
			renderList[i].sharedMaterial = listBurnMatInst[i];
			dissolveMaterials.Add(listBurnMatInst[i]);
		}
		for (int i = 0; i < hideEffects.Length; ++i) {
			if (hideEffects[i] != null)
				hideEffects[i].SetActive(false);
		}
	}
	private void Update() {
		// Progress is eased with sin(π/2·p). With a 2 s delay, at 1 s p is 0.5 and the slice is
		// about 0.707. A delay of 0 never enters this block.
		if (isDeath && dissolveTime < dissolvePeriodTime) {
			dissolveTime += Time.deltaTime;
			float progress = dissolveTime / dissolvePeriodTime;
			if (progress > 1.0f)
				progress = 1.0f;

			for(int i=0; i<dissolveMaterials.Count; ++i)
				dissolveMaterials[i].SetFloat(ShaderPropertyIDs._SliceAmount, Mathf.Sin(Mathf.PI * 0.5f * progress));
		}
	}
	#endregion
}
