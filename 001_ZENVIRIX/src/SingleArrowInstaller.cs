/*
 * Keeps one display arrow linked to a LinkPoint, spawning and despawning it through an
 * ArrowFactory. SetLinkPoint must come first, because loading, showing and getting all check the
 * link point and throw when it is null. Loading replaces any linked arrow, remembers the asset
 * name and reapplies the saved visibility. Showing respawns the arrow from that name if the link
 * has lost it, then toggles the mesh renderer.
 */
using UnityEngine;

public class SingleArrowInstaller {
    LinkPoint arrowLinkPoint;
    string LoadedArrowAssetName;
    bool isArrowVisible;
    ArrowFactory arrowFactory;

    public SingleArrowInstaller(ArrowFactory arrowFactory) {
        this.arrowFactory = arrowFactory;
    }

    public LinkPoint ArrowLinkPoint {
        get { return arrowLinkPoint; }
    }

    bool IsLinkPointInitialized {
        get { return arrowLinkPoint != null; }
    }

    public void SetLinkPoint(LinkPoint arrowLinkPoint) {
        this.arrowLinkPoint = arrowLinkPoint;
    }

    public void LoadDefaultArrow(string arrowAssetName) {
        // A default load always makes the arrow visible and always respawns it, even for the same
        // asset name.
        isArrowVisible = true;
        ChangeArrow(arrowAssetName);
    }

    public void LoadSkillArrow(string arrowAssetName) {
        // A skill load skips respawning when the same asset is already loaded, and it keeps the
        // current visibility.
        if (LoadedArrowAssetName == arrowAssetName) {
            return;
        }
        ChangeArrow(arrowAssetName);
    }

    public void ShowLoadedArrow(bool show) {
        // Visibility is saved first so that a respawn inside TryRecoverArrow applies the new
        // value.
        isArrowVisible = show;

        CheckLinkPoint();
        TryRecoverArrow();
        ShowMeshRenderer(show);
    }

    public Transform GetLoadedArrow() {
        CheckLinkPoint();
        return arrowLinkPoint.LinkedObject;
    }
    
    void ChangeArrow(string arrowAssetName) {
        CheckLinkPoint();

        TryUnloadArrow();
        
        Transform arrow = arrowFactory.Spawn(arrowAssetName);
        arrowLinkPoint.Link(arrow.transform);

        // Applies the saved visibility to the fresh arrow. The link is already set, so the nested
        // recovery check does not spawn again.
        ShowLoadedArrow(isArrowVisible);

        LoadedArrowAssetName = arrowAssetName;
    }

    void CheckLinkPoint() {
        if (arrowLinkPoint == null) throw new System.Exception("arrowLinkPoint is null. You should call LoadDefaultArrow() first.");
    }

    public void TryUnloadArrow() {
        if (arrowLinkPoint.LinkedObject != null) {
            arrowLinkPoint.Unlink();
            arrowFactory.Despawn(arrowLinkPoint.LinkedObject.transform);
        }
    }

    /// <summary>
    /// If the linked arrow is gone, it is spawned again from the last loaded asset name.
    /// </summary>
    void TryRecoverArrow() {
        if (arrowLinkPoint.LinkedObject == null) {
            ChangeArrow(LoadedArrowAssetName);
        }
    }

    void ShowMeshRenderer(bool show) {
        Transform arrowTr = arrowLinkPoint.LinkedObject;
        // Prefers the first MeshRenderer anywhere under the arrow, inactive ones included, and
        // falls back to one on the arrow itself. Both the renderer and its GameObject are toggled.
        if (!TryShowMyAndChildsMeshRenderer(show, arrowTr)) {
            TryShowMyMeshRenderer(show, arrowTr);
        }
    }

    static bool TryShowMyAndChildsMeshRenderer(bool show, Transform arrowTr) {
        MeshRenderer mr = arrowTr.GetComponentInChildren<MeshRenderer>(true);
        if (mr != null) {
            mr.enabled = show;
            mr.gameObject.SetActive(show);
            return true;
        }

        return false;
    }

    static void TryShowMyMeshRenderer(bool show, Transform arrowTr) {
        MeshRenderer mr = arrowTr.GetComponent<MeshRenderer>();
        if (mr != null) {
            mr.enabled = show;
            mr.gameObject.SetActive(show);
        }
    }
}
