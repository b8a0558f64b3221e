/*
 * Exit popup built from remote data. CreateClosePopup downloads a JSON description from the ending
 * URL, then the image it names, and then shows the dialog with that image and its page and link
 * URLs. The static closePopup and isCreating keep a second popup from being built while one is
 * loading or open. OnClose clears closePopup so the next request can create one again.
 */
using System.Collections;
using UnityEngine;

public class GameClosePopup : BaseDialog
{
    [SerializeField]
    private UITexture           EndingImage;

    private string              otherGamesList;
    private string              gameLink;

    private static bool isCreating = false;

    private const string IMAGEURL   = "ImageURL";
    private const string PAGEURL    = "PageURL";
    private const string LINKURL    = "LinkURL";


    public override EPopUpType Type { get { return EPopUpType.GameClosePopup; } }
    public override void Show()
    {
        base.Show();
    }

    public override void OnClose()
    {
        closePopup = null;
        base.OnClose();
    }

    private static GameClosePopup closePopup = null;


    public static IEnumerator CreateClosePopup()
    {
        if( closePopup != null || isCreating )
            yield break;

        isCreating  =   true;

        WWW www = new WWW(AppConfig.GetEndingURL());

        yield return www;

        System.Collections.Generic.Dictionary<string, object> result = null;

        // Text that cannot be parsed is swallowed and treated like a null result.
        try
        {
            result = MiniJSON.Json.Deserialize(www.text) as System.Collections.Generic.Dictionary<string, object>;
        }
        catch
        { }
        
        if (result == null)
        {
            // Clearing the flag here lets a later call try again.
            isCreating = false;
            yield break;
        }

        WWW image   =   new WWW(result[IMAGEURL] as string);

        yield return image;

        closePopup = UIManager.BaseScene.ShowPopUpType(EPopUpType.GameClosePopup, null) as GameClosePopup;
        closePopup.Initialize(result[PAGEURL] as string, result[LINKURL] as string, image.texture);

        isCreating   =   false;
    }

    public void Initialize( string otherListURL, string otherGameURL, Texture2D texture )
    {
        otherGamesList  =   otherListURL;
        gameLink        =   otherGameURL;
        EndingImage.mainTexture = texture;
    }

    public void OnOtherGamesList()
    {
        OnClose();
    }

    public void OnGameLink()
    {
        // Opens the link given under LinkURL.
        Application.OpenURL(gameLink);
    }

    public void OnGameOver()
    {
        // Quits the application.
        Application.Quit();
    }
}
