/*
 * Creates a Texture2D filled with one solid color by writing the color into every pixel of a
 * width×height array, then uploading it.
 */
using UnityEngine;

public static class TextureUtil
{
    public static Texture2D MakeTexture(int width, int height, Color col)
    {
        Color[] pix = new Color[width * height];
        for (int i = 0; i < pix.Length; i++)
            pix[i] = col;
        Texture2D result = new Texture2D(width, height);
        result.SetPixels(pix);
        // Apply pushes the SetPixels data to the GPU; without it the texture would not show the
        // new color when rendered.
        result.Apply();
        return result;
    }
}
