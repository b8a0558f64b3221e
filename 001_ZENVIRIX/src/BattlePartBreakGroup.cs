/*
 * Shows one icon slot for each breakable part in battle and animates those icons as parts break.
 * UpdateDate shows as many PartImage slots as there are parts with positive initial HP.
 * SetBrokenPartsEffect runs a timed break animation on the first active, unbroken slot.
 * ShowBrokenPartStatus toggles the group and refreshes the slots when it is shown. While the group
 * is inactive in the hierarchy, the effect and count methods return early.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BattlePartBreakGroup : MonoBehaviour
{
    public Transform partsBreakStatusGroup;
    public List<PartImage> partsList;
    public UISprite PartsOri;
    public UISprite PartsBroken;

    int prevBrokenCount = 0;
    int totalPartsCount = 0;

    [System.Serializable]
    public class PartImage
    {
        public bool IsBreak { get; private set; }
        public bool IsActive { get; private set; }

        [SerializeField]
        UISprite partsBreakIconSprt;

        [SerializeField]
        GameObject partsBreakFX;

        public void SetActive(bool active)
        {
            if (partsBreakIconSprt.gameObject.activeSelf != active)
            {
                partsBreakIconSprt.gameObject.SetActive(active);
            }

            IsActive = active;
        }

        public IEnumerator BreakParts(string spriteName)
        {
            IsBreak = true;

            FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Parts_Trail");

            // Turning the effect off before on restarts it, even when an earlier break left it
            // active.
            partsBreakFX.SetActive(false);
            partsBreakFX.SetActive(true);
            yield return new WaitForSeconds(1.0f);

            partsBreakFX.SetActive(false);
            // The broken sprite appears only after the one-second effect has played.
            partsBreakIconSprt.spriteName = spriteName;

            FmodAudioController.Instance.playOneShot("Effect_Battle", "UI_Parts_Break");
        }

        public void RecoveryParts(string spriteName)
        {
            IsBreak = false;
            partsBreakIconSprt.spriteName = spriteName;
        }
    }

    public void UpdateDate()
    {
        var bBreakParts = Cache.Room.BattleBreakablePartsList.FindAll(x => x.iniPartsHP > 0);
        totalPartsCount = bBreakParts.Count;

        for (int i = 0; i < partsList.Count; ++i)
        {            
            // For example, with 3 qualifying parts and 5 slots, slots 0–2 are shown and slots 3–4
            // are hidden.
            partsList[i].SetActive(i < totalPartsCount);
        }        
    }

    public void UpdateBrokenPartsCount(int brokenCount)
    {
        if (!partsBreakStatusGroup.gameObject.activeInHierarchy)
            return;

        if (prevBrokenCount != brokenCount) {
            prevBrokenCount = brokenCount;
        }      
    }

    public void SetBrokenPartsEffect()
    {
        if (!partsBreakStatusGroup.gameObject.activeInHierarchy)
            return;

        // Slots break in list order, and once every active slot is broken no coroutine starts.
        PartImage target = partsList.Find(x => !x.IsBreak && x.IsActive == true);
        if (target != null)
            StartCoroutine( target.BreakParts(PartsBroken.spriteName) );
    }

    public void ShowBrokenPartStatus(bool show)
    {            
        partsBreakStatusGroup.gameObject.SetActive(show);

        if (show)
        {
            UpdateDate();
        }
    }
}
