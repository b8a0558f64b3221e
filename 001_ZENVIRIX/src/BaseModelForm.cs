/*
 * Loads a 3D model from the model UI asset bundle when the form is shown, and tears it down when
 * the form closes. Show starts a coroutine that allocates the model, from the pool if isPool is
 * set. The coroutine then waits one frame and calls the InitModel hook that subclasses override.
 * OnClose unlinks the character and vehicle models before destroying the model.
 */
using UnityEngine;

public class BaseModelForm : BaseForm
{
    public string modelPrefab;
    public bool isPool = false;

    protected GameObject modelGo;

    public override E_STYLE Style{ get {return E_STYLE.MODELBASE; } }

    public override void Show()
    {
        StartCoroutine(ShowModel());
        base.Show();
    }

    System.Collections.IEnumerator ShowModel()
    {
        if (isPool)
            modelGo = GameObjectAllocator.AllocatePool(modelPrefab, "modelui.assetbundle");
        else
            modelGo = GameObjectAllocator.Allocate(modelPrefab, "modelui.assetbundle");
        yield return null;
        InitModel();
    }

    protected virtual void InitModel()
    {}

    public virtual void Unlink()
    {
        if( MainSceneManager.Instance != null )
        {
            MainSceneManager.Instance.CharacterModelHandler.UnLinkModel();
            MainSceneManager.Instance.VehicleModelHandler.UnLinkModel();
        }
    }

    public override void OnClose()
    {
        // If the form closes before the model has been allocated, this returns early and
        // base.OnClose is never called.
        if (modelGo == null)
            return;
        Unlink();
        base.OnClose();
        GameObjectAllocator.DestroyModel(modelGo);
    }
}
