/*
 * Exposes one SingleArrowInstaller through the ArrowInstaller interface, so code written against
 * that interface can drive a single link point. Fire hides and Install shows the same arrow, with
 * no alternation. Reload does nothing, and GetLoadedArrows returns a one-element array.
 */
using UnityEngine;

public class SingleArrowInstallerAdaptor : ArrowInstaller {
    SingleArrowInstaller arrowInstaller;

    public SingleArrowInstallerAdaptor(SingleArrowInstaller arrowInstaller) {
        this.arrowInstaller = arrowInstaller;
    }

    LinkPoint ArrowInstaller.ActiveLinkPoint {
        get { return arrowInstaller.ArrowLinkPoint; }
    }

    void ArrowInstaller.InstallDefaultArrows(string arrowAssetName) {
        arrowInstaller.LoadDefaultArrow(arrowAssetName);
    }

    void ArrowInstaller.InstallSkillArrows(string arrowAssetName) {
        arrowInstaller.LoadSkillArrow(arrowAssetName);
    }

    void ArrowInstaller.Fire() {
        arrowInstaller.ShowLoadedArrow(false);
    }

    void ArrowInstaller.Install() {
        arrowInstaller.ShowLoadedArrow(true);
    }

    void ArrowInstaller.ShowAllArrows(bool show) {
        arrowInstaller.ShowLoadedArrow(show);
    }

    /// <summary>
    /// There is only one installer and no turn state, so there is nothing to reset.
    /// </summary>
    void ArrowInstaller.Reload() {
    }

    Transform[] ArrowInstaller.GetLoadedArrows() {
        return new Transform[]    { arrowInstaller.GetLoadedArrow() };
    }
}
