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

        public void SetPixels(Color[] colors)
        {
            if (colors == null) throw new ArgumentNullException("colors");
            if (colors.Length != m_Width * m_Height) throw new ArgumentException("Texture2D.SetPixels: size of data to be filled was larger than the size of data that was provided");
            pixels = (Color[])colors.Clone();
        }
        /// <summary>
        /// Sends nothing to a graphics card, unlike Unity, which uploads the pixels here.
        /// </summary>
        public void Apply() { }
    }

    public class RenderTexture : Texture
    {
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { m_Width = width; m_Height = height; }
        public void Release() { }
    }
}
