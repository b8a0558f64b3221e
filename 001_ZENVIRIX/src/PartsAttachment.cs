/*
 * Binds a part's mesh, material and bone names onto the character skeleton. It does this through
 * one SkinnedMeshRenderer, created on a child object during the first Attach and reused
 * afterwards. Attach resolves bone names under the parent, copies blend-shape clips, and returns
 * the object placed here by Link. Later calls swap in a damaged texture, replace the material with
 * an enchant glow, or hide the renderer.
 */
using UnityEngine;

public class PartsAttachment : MonoBehaviour
{
    [SerializeField]
    public CharacterPartsType PartsType;
    
    GameObject mChild;
    Animation mBlendShapeAnimation;

    SkinnedMeshRenderer skinnedMeshRenderer = null;
    public LinkPoint linkpoint = null;
    public CharacterPartsType PartsDataType { get; private set; }
    public Renderer AttachedRenderer { get { return skinnedMeshRenderer; } }

    public void Initialize()
    {
        if (skinnedMeshRenderer != null)
            return;
    }

	public void Link(GameObject gobject_)
	{
		mChild = gobject_;
		mChild.transform.parent = gameObject.transform;
		mChild.transform.localPosition = Vector3.zero;
		mChild.transform.localScale = Vector3.one;
		mChild.transform.localRotation = Quaternion.identity;
	}

    public GameObject Unlink()
    {
        if (mChild == null || mChild.transform == null) 
            return null;

        mChild.transform.parent = null;
        return mChild;
    }

    void CreateRenderer(PartsData parts)
    {
        GameObject partsObject = new GameObject(this.PartsType.ToString());
        if (partsObject == null)
            return;

        Transform tr = partsObject.transform;
        linkpoint = transform.GetComponent<LinkPoint>();
        
        tr.parent 		    = transform;
		tr.localPosition 	= Vector3.zero;
		tr.localRotation 	= Quaternion.identity;
		tr.localScale 		= Vector3.one;

        partsObject.layer = gameObject.layer;

        // 얼굴 파츠는 SkinnedMeshRenderer를 사용하고 있는 오브젝트 하위노드로 Attach한다.
        SkinnedMeshRenderer skinMesh = parts.GetComponentInChildren<SkinnedMeshRenderer>();
        CharacterPartsData charparts = parts.GetComponentInChildren<CharacterPartsData>();       
        // For face parts, the source's existing SkinnedMeshRenderer object is moved under the new
        // child, keeping its local transform, and becomes the held renderer. Every other part gets
        // a new empty SkinnedMeshRenderer that Attach fills in.
        if (skinMesh != null && charparts != null && charparts.PartsType == CharacterPartsType.FACE)
        {
            if (charparts.PartsType == CharacterPartsType.FACE)
            {
                skinMesh.gameObject.transform.SetParent(tr, false);
                skinnedMeshRenderer = partsObject.GetComponentInChildren<SkinnedMeshRenderer>();
            }
        }
        else
        {
            skinnedMeshRenderer = partsObject.AddComponent<SkinnedMeshRenderer>();
        }

        skinnedMeshRenderer.lightProbeUsage = UnityEngine.Rendering.LightProbeUsage.Off;
        skinnedMeshRenderer.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;
        skinnedMeshRenderer.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.On;
        skinnedMeshRenderer.motionVectors = false;
        skinnedMeshRenderer.receiveShadows = false;
        skinnedMeshRenderer.updateWhenOffscreen = false;
        skinnedMeshRenderer.skinnedMotionVectors = false;

        // PartsDataType is set only when the PartsData itself is a CharacterPartsData; otherwise
        // it keeps its previous value.
        CharacterPartsData charPD = parts as CharacterPartsData;
        if (charPD != null)
        {
            PartsDataType = charPD.PartsType;
        }
    }

	public GameObject Attach(PartsData parts)
	{
        // The renderer is built only once, so the face-or-not choice made for the first part stays
        // for every later part.
        if (skinnedMeshRenderer == null)
            CreateRenderer(parts);

        Transform[] bones = new Transform[parts.bones.Length];
        if (bones != null)
        {
            Transform parent = transform.parent;
            // Each bone name is resolved by prefix match starting at this object's parent; a name
            // with no match leaves a null entry in the bone array.
            for( int i=0; i<bones.Length; i++)
            {
                bones[i] = FindChildByName(parent, parts.bones[i]);
            }
        }
        skinnedMeshRenderer.rootBone = this.transform;
        skinnedMeshRenderer.bones = bones;
        skinnedMeshRenderer.sharedMesh = parts.mesh;
        skinnedMeshRenderer.material = parts.material;

        // Clips are copied only when the mesh has blend shapes and the source carries an Animation
        // with clips. The previously held Animation is destroyed first, then one found on the
        // renderer's object or below is reused, else one is added. The copy does not play on its
        // own and animates even when culled.
        if (parts.mesh.blendShapeCount > 0)
        {
            Animation srcAni = parts.GetComponent<Animation>();
            if (srcAni != null && srcAni.GetClipCount() > 0)
            {
                if (mBlendShapeAnimation != null)
                    DestroyImmediate(mBlendShapeAnimation);

                mBlendShapeAnimation = skinnedMeshRenderer.gameObject.GetComponentInChildren<Animation>();
                if (mBlendShapeAnimation == null)
                {
                    mBlendShapeAnimation = skinnedMeshRenderer.gameObject.AddComponent<Animation>();
                }
                foreach (AnimationState state in srcAni)
                {
                    mBlendShapeAnimation.AddClip(state.clip, state.clip.name);
                }
                mBlendShapeAnimation.clip = srcAni.clip;
                mBlendShapeAnimation.playAutomatically = false;
                mBlendShapeAnimation.cullingType = AnimationCullingType.AlwaysAnimate;
            } 
        }

        // Returns the object given to Link, or null if Link was never called.
        return mChild;
	}

    /// <summary>
    /// Only hides the renderer, keeping its mesh and bones, and expects one created by an earlier
    /// Attach.
    /// </summary>
    public void Deattach()
    {
        skinnedMeshRenderer.enabled = false;
    }

    /// <summary>
    /// Searches depth-first, checking a node before its children, and matches when a node's name
    /// starts with the given name. Searching "Spine" returns "Spine1" if it is reached before
    /// "Spine".
    /// </summary>
    public Transform FindChildByName(Transform parent, string name)
    {
        if (parent.name.IndexOf(name) == 0)
            return parent;

        Transform node, childNode;
        for (int i = 0; i < parent.childCount; i++)
        {
            childNode = parent.GetChild(i);
            node = FindChildByName(childNode, name);
            if (node != null)
                return node;
        }

        return null;
    }

    public void PartSkinnedMeshRenderEnable(bool isEnable)
    {
        if (skinnedMeshRenderer != null)
        {
            skinnedMeshRenderer.enabled = isEnable;
        }
    }

    public void ChangeCrackTexture(string matName, BodyType bodyType)
    {
        if (skinnedMeshRenderer == null)
        {
            return;
        }

        string assetBundleName = bodyType == BodyType.Normal ? "armorhn.assetbundle" : "armorhs.assetbundle";
        // The texture name is the first seven characters of matName plus "_Destroy", so
        // "ABCDEFG_01" becomes "ABCDEFG_Destroy"; a shorter matName makes Substring throw.
        string assetMatName  = string.Format("{0}_Destroy", matName.Substring(0, 7));
        
        // The resource cache is tried first, and the asset bundle chosen by body type is used only
        // on a miss.
        Texture attachmentTexture = UnitySingleton<ResourceCacher>.Instance.Load<Texture2D>(assetMatName);

        if (attachmentTexture == null)
        {
            attachmentTexture = ResourceLoader.LoadType<Texture2D>(assetMatName, assetBundleName);
            if (attachmentTexture == null)
            {
            }
        }

        skinnedMeshRenderer.material.SetTexture(ShaderPropertyIDs._MainTex, attachmentTexture);
    }

    public void EnchantEffect(Color color)
    {
        if (skinnedMeshRenderer == null)
            return;
        
        Material curMat = skinnedMeshRenderer.sharedMaterial;
        // A shader whose name contains "Mask" selects the mask variant, which also needs the spec
        // map and two specular colors copied over.
        bool maskType = curMat.shader.name.IndexOf("Mask") != -1 ? true : false;

        string shaderPath = maskType ? "Shaders/MaskEnchantMat" : "Shaders/EnchantMat";

        Material shaderMat = ResourceLoader.Load<Material>(shaderPath);
        // Each call builds a new material from the template and assigns it as this renderer's
        // shared material.
        Material applyMat = new Material(shaderMat);

        applyMat.SetTexture(ShaderPropertyIDs._MainTex, curMat.GetTexture(ShaderPropertyIDs._MainTex));
        applyMat.SetFloat(ShaderPropertyIDs._BaseLight, curMat.GetFloat(ShaderPropertyIDs._BaseLight));
        applyMat.SetColor(ShaderPropertyIDs._GlowColor, color);

        if (maskType)
        {
            applyMat.SetTexture(ShaderPropertyIDs._SpecMap, curMat.GetTexture(ShaderPropertyIDs._SpecMap));
            applyMat.SetColor(ShaderPropertyIDs._ShininessVal, curMat.GetColor(ShaderPropertyIDs._ShininessVal));
            applyMat.SetColor(ShaderPropertyIDs._SpecPowerVal, curMat.GetColor(ShaderPropertyIDs._SpecPowerVal));
        }

        skinnedMeshRenderer.sharedMaterial = applyMat;
    }

}
