// Stand-in for the NGUI toolkit: UIAtlas and UISpriteData (named rectangles of one texture), UISpriteAnimation (flip-book over an atlas).
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class UISpriteData
{
    public string name = "Sprite";
    public int x = 0;
    public int y = 0;
    public int width = 0;
    public int height = 0;
    public int paddingLeft = 0;
    public int paddingRight = 0;
    public int paddingTop = 0;
    public int paddingBottom = 0;
}

public class UIAtlas : MonoBehaviour
{
    [SerializeField] Material material;
    [SerializeField] List<UISpriteData> mSprites = new List<UISpriteData>();
    [SerializeField] float mPixelSize = 1f;

    public Material spriteMaterial
    {
        get { return material; }
        set { material = value; }
    }

    public Texture texture { get { return material != null ? material.mainTexture : null; } }

    public List<UISpriteData> spriteList
    {
        get { return mSprites; }
        set { mSprites = value; }
    }

    public float pixelSize
    {
        get { return mPixelSize; }
        set { mPixelSize = Mathf.Clamp(value, 0.25f, 4f); }
    }

    /// <summary>The sprite of that name, or null.</summary>
    public UISpriteData GetSprite(string name)
    {
        if (string.IsNullOrEmpty(name)) return null;
        for (int i = 0; i < mSprites.Count; ++i)
        {
            UISpriteData s = mSprites[i];
            if (s != null && s.name == name) return s;
        }
        return null;
    }
}

/// <summary>Steps the sibling UISprite through the atlas sprites whose names start with namePrefix.</summary>
public class UISpriteAnimation : MonoBehaviour
{
    public int framesPerSecond = 30;
    public string namePrefix = "";
    public bool loop = true;
    public bool snap = true;

    [System.NonSerialized] UISprite mSprite;
    [System.NonSerialized] float mDelta = 0f;
    [System.NonSerialized] int mIndex = 0;
    [System.NonSerialized] bool mActive = true;
    [System.NonSerialized] readonly List<string> mSpriteNames = new List<string>();

    void Start() { RebuildSpriteList(); }

    void Update()
    {
        if (!mActive || mSpriteNames.Count <= 1 || framesPerSecond <= 0) return;
        mDelta += Time.deltaTime;
        float rate = 1f / framesPerSecond;
        while (rate < mDelta)
        {
            mDelta = rate > 0f ? mDelta - rate : 0f;
            if (++mIndex >= mSpriteNames.Count)
            {
                mIndex = 0;
                mActive = loop;
            }
            if (mActive) ShowFrame();
            if (!mActive) break;
        }
    }

    public void RebuildSpriteList()
    {
        if (mSprite == null) mSprite = GetComponent<UISprite>();
        mSpriteNames.Clear();
        if (mSprite == null || mSprite.atlas == null) return;
        List<UISpriteData> sprites = mSprite.atlas.spriteList;
        for (int i = 0; i < sprites.Count; ++i)
        {
            UISpriteData sprite = sprites[i];
            if (string.IsNullOrEmpty(namePrefix) || sprite.name.StartsWith(namePrefix)) mSpriteNames.Add(sprite.name);
        }
        mSpriteNames.Sort(string.CompareOrdinal);
    }

    /// <summary>Back to the first frame, playing.</summary>
    public void ResetToBeginning()
    {
        mActive = true;
        mIndex = 0;
        mDelta = 0f;
        if (mSprite == null || mSpriteNames.Count == 0) RebuildSpriteList();
        ShowFrame();
    }

    void ShowFrame()
    {
        if (mSprite == null || mIndex >= mSpriteNames.Count) return;
        mSprite.spriteName = mSpriteNames[mIndex];
        if (snap) mSprite.MakePixelPerfect();
    }
}
