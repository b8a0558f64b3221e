// Stand-in for the Unity engine: textures (size and pixels kept in memory, never uploaded or drawn).
using System;

namespace UnityEngine
{
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, DefaultHDR = 9 }

    public class Texture : Object
    {
        protected int m_Width = 4, m_Height = 4;
        protected Texture() { }
        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
    }

    public class Texture2D : Texture
    {
        Color[] pixels;

        // A blank placeholder (missing art) is a small clear texture.
        Texture2D() { }
        public Texture2D(int width, int height) { m_Width = Math.Max(0, width); m_Height = Math.Max(0, height); }

        public Color[] GetPixels()
        {
            var r = new Color[m_Width * m_Height];
            if (pixels != null) Array.Copy(pixels, r, Math.Min(pixels.Length, r.Length));
            return r;
        }
        public void SetPixels(Color[] colors)
        {
            if (colors == null) throw new ArgumentNullException("colors");
            if (colors.Length != m_Width * m_Height) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data that was provided");
            pixels = (Color[])colors.Clone();
        }
        public Color GetPixel(int x, int y)
        {
            if (pixels == null || m_Width == 0 || m_Height == 0) return default(Color);
            x = Mathf.Clamp(x, 0, m_Width - 1); y = Mathf.Clamp(y, 0, m_Height - 1);
            return pixels[y * m_Width + x];
        }
        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= m_Width || y >= m_Height) return;
            if (pixels == null) pixels = new Color[m_Width * m_Height];
            pixels[y * m_Width + x] = color;
        }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
    }

    public class RenderTexture : Texture
    {
        bool created;
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            m_Width = width; m_Height = height; this.depth = depth; this.format = format;
        }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public static RenderTexture active { get; set; }
        public bool Create() { created = true; return true; }
        public void Release() { created = false; }
        public bool IsCreated() { return created; }
    }
}
