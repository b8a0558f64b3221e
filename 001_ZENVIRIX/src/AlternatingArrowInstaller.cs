/*
 * Drives two SingleArrowInstaller instances that share one ArrowFactory, so loaded arrows
 * alternate between two link points. Asset loads and ShowAllArrows go to both installers, while
 * Fire and Install act only on the active one. Install shows the active arrow and then passes the
 * turn to the other installer. Reload gives the turn back to the first. SetLinkPoints must run
 * before any load, because each installer throws while its link point is null.
 */
using UnityEngine;

public class AlternatingArrowInstaller : ArrowInstaller {
    SingleArrowInstaller arrowInstaller1;
    SingleArrowInstaller arrowInstaller2;
    SingleArrowInstaller activeArrowInstaller;

    public AlternatingArrowInstaller(ArrowFactory arrowFactory) {
        arrowInstaller1 = new SingleArrowInstaller(arrowFactory);
        arrowInstaller2 = new SingleArrowInstaller(arrowFactory);

        // The first installer starts as the active one, which is the same state Reload restores.
        activeArrowInstaller = arrowInstaller1;
    }

    LinkPoint ArrowInstaller.ActiveLinkPoint {
        get { return activeArrowInstaller.ArrowLinkPoint; }
    }

    void ArrowInstaller.InstallDefaultArrows(string arrowAssetName) {
        arrowInstaller1.LoadDefaultArrow(arrowAssetName);
        arrowInstaller2.LoadDefaultArrow(arrowAssetName);
    }

    void ArrowInstaller.InstallSkillArrows(string arrowAssetName) {
        arrowInstaller1.LoadSkillArrow(arrowAssetName);
        arrowInstaller2.LoadSkillArrow(arrowAssetName);
    }

    void ArrowInstaller.Fire() {
        activeArrowInstaller.ShowLoadedArrow(false);
    }

    void ArrowInstaller.Install() {
        // Example starting from installer 1: Install shows arrow 1 and makes 2 active. A later
        // Fire hides arrow 2. The next Install shows 2 again and flips the turn back to 1.
        activeArrowInstaller.ShowLoadedArrow(true);
        FlipActiveInstaller();
    }

    void ArrowInstaller.Reload() {
        activeArrowInstaller = arrowInstaller1;
    }

    void ArrowInstaller.ShowAllArrows(bool show) {
        arrowInstaller1.ShowLoadedArrow(show);
        arrowInstaller2.ShowLoadedArrow(show);
    }

    Transform[] ArrowInstaller.GetLoadedArrows() {
        return new Transform[]{ 
            arrowInstaller1.GetLoadedArrow(),
            arrowInstaller2.GetLoadedArrow()
        };
    }

    public void SetLinkPoints(LinkPoint linkPointArrow1, LinkPoint linkPointArrow2) {
        arrowInstaller1.SetLinkPoint(linkPointArrow1);
        arrowInstaller2.SetLinkPoint(linkPointArrow2);
    }
    
    /// <summary>
    /// Switches by reference comparison, so any active value other than installer 1 flips to
    /// installer 1.
    /// </summary>
    void FlipActiveInstaller() {
        if (activeArrowInstaller == arrowInstaller1) {
            activeArrowInstaller = arrowInstaller2;
        } else {
            activeArrowInstaller = arrowInstaller1;
        }
    }
}
