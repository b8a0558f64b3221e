// Stand-in for the NGUI toolkit: UIBasicSprite, UISprite and UITexture (image widgets; they keep state, draw nothing).
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }
    public enum FillDirection { Horizontal, Vertical, Radial90, Radial180, Radial360 }

    [SerializeField] protected Type mType = Type.Simple;
    [SerializeField] protected FillDirection mFillDirection = FillDirection.Radial360;
    [SerializeField] protected float mFillAmount = 1.0f;

    public virtual Type type
    {
        get { return mType; }
        set { if (mType != value) { mType = value; MarkAsChanged(); } }
    }

    public FillDirection fillDirection
    {
        get { return mFillDirection; }
        set { if (mFillDirection != value) { mFillDirection = value; MarkAsChanged(); } }
    }

    /// <summary>How much of a Filled sprite shows, 0..1.</summary>
    public float fillAmount
    {
        get { return mFillAmount; }
        set { float v = Mathf.Clamp01(value); if (mFillAmount != v) { mFillAmount = v; MarkAsChanged(); } }
    }
}

public class UISprite : UIBasicSprite
{
    [SerializeField] UIAtlas mAtlas;
    [SerializeField] string mSpriteName;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set { if (mAtlas != value) { mAtlas = value; MarkAsChanged(); } }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set { if (mSpriteName != value) { mSpriteName = value; MarkAsChanged(); } }
    }

    public override Material material
    {
        get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
        // Assigning a material does nothing in this stub, unlike NGUI, where a sprite has no
        // material setter and setting one throws NotImplementedException.
        set { }
    }

    /// <summary>The atlas entry named by spriteName, or null.</summary>
    public UISpriteData GetAtlasSprite()
    {
        return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
    }

    /// <summary>A simple or filled sprite takes the pixel size of its atlas entry.</summary>
    public override void MakePixelPerfect()
    {
        base.MakePixelPerfect();
        if (mType != Type.Simple && mType != Type.Filled) return;
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        float ps = mAtlas.pixelSize;
        int w = Mathf.RoundToInt(ps * (sp.width + sp.paddingLeft + sp.paddingRight));
        int h = Mathf.RoundToInt(ps * (sp.height + sp.paddingTop + sp.paddingBottom));
        if ((w & 1) == 1) ++w;
        if ((h & 1) == 1) ++h;
        SetDimensions(w, h);
    }
}

public class UITexture : UIBasicSprite
{
    [SerializeField] Texture mTexture;
    [SerializeField] Material mMat;
    [SerializeField] Shader mShader;

    /// <summary>The texture shown: the assigned one, else the material's.</summary>
    public Texture mainTexture
    {
        get
        {
            if (mTexture != null) return mTexture;
            return mMat != null ? mMat.mainTexture : null;
        }
        set { if (mTexture != value) { mTexture = value; MarkAsChanged(); } }
    }

    public override Material material
    {
        get { return mMat; }
        set { if (mMat != value) { mMat = value; MarkAsChanged(); } }
    }

    public Shader shader
    {
        get
        {
            if (mMat != null) return mMat.shader;
            if (mShader == null) mShader = Shader.Find("Unlit/Transparent Colored");
            return mShader;
        }
        set
        {
            if (mShader != value)
            {
                mShader = value;
                if (mMat != null) mMat.shader = value;
                MarkAsChanged();
            }
        }
    }
}
