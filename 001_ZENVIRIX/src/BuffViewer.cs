/*
 * Plain data holder pairing a long id with a sprite and an alpha tween.
 */
using UnityEngine;

public class BuffViewer : MonoBehaviour
{
    public long instanceID;
    public UISprite sprite;
    public TweenAlpha alphaTween;
}
