/*
 * Showing the popup turns on the root shadow, the optional camera blur and an opening tween.
 * Closing reverses these and destroys the object, after a half-second delay when a tween played.
 * If the root is no longer open, the object is destroyed at once, and the blur and shadow are not
 * reset.
 */
using UnityEngine;

public class BasePopupForm : BaseForm {
    public bool blur = false;
    bool hasTween = false;

    public override E_STYLE Style{ get {return E_STYLE.POPUP; } }

    public override void Show()
    {
        base.Show();

        if (blur)
            MainSceneManager.CameraHandler.SetBlur(true);

        rootMain.ShowShadow(true);

        hasTween = TweenPlay(gameObject);
    }

    public override void OnClose()
    {
        base.OnClose();

        if( rootMain.IsOpen == false )
        {
            NGUITools.DestroyImmediate(this.gameObject);
            return;
        }

        if (blur)
            MainSceneManager.CameraHandler.SetBlur(false);
        
        rootMain.ShowShadow(false);

        if( hasTween == true )
            StartCoroutine(DelayHide(0.5f, this.gameObject));
        else
            NGUITools.DestroyImmediate(this.gameObject);
    }

    public void ShowShadow( bool isShow )
    {
        rootMain.ShowShadow(isShow);
    }
}
