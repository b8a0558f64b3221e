/*
 * Lays out passive skill items into a fixed list of slot transforms for one arena index. For each
 * slot, its old children are destroyed. A prefab instance is then created for every option whose
 * table group matches that arena and the slot's position.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillDisplayListItem : UIScrollListBase {
    private const int cMinArena = 1;
    private const int cMaxArena = 8;

    [SerializeField] private List<Transform> TransList;
    [SerializeField] private GameObject      Prefabs  ;
    private List<vt_StatOption> vtOptionList = new List<vt_StatOption>();
    int ArenaIdnex = 1;

    /// <summary>
    /// Builds child items immediately; the items of an earlier call are removed from the slots.
    /// </summary>
    public void SetData(List<vt_StatOption> list, int arenaIdnex) {
        vtOptionList = list;
        ArenaIdnex   = arenaIdnex;
        CreateSkillItem();
    }

    private void CreateSkillItem(){
        for(int i = 0 ; i < TransList.Count ; ++i) {
            // Slots use 1-based positions, so TransList[0] hosts Position 1.
            int posIdx = i + 1; // l_Skill.Position Index : 1 ~ 가능
            // Unity defers Destroy to the end of the frame, so the old children are still present
            // while the new ones are added.
            foreach (Transform old in TransList[i]) Destroy(old.gameObject);

            for(int find = 0; find < vtOptionList.Count; find++) {
                // PosIdx , ArenaIdx , StatType
                l_StatOptionGroup withOutRankData = l_StatOptionGroup.List.Find(x =>
                                        x.StatType == (int)vtOptionList[find].StatType
                                        && x.ArenaRank == ArenaIdnex
                                        && x.Position  == posIdx);

                // More than one option may match the same slot. Each match gets its own item, and
                // all of them sit at the slot origin.
                if(withOutRankData != null) {
                    // Instantiate
                    GameObject listItemObject = (GameObject)Instantiate(Prefabs);
                    if (listItemObject != null) {
                        listItemObject.transform.parent = TransList[i];

                        listItemObject.transform.localScale    = Vector3.one;
                        listItemObject.transform.localRotation = Quaternion.identity;
                        listItemObject.transform.localPosition = Vector3.zero;

                        PassiveSkillListItem passiveSkillListItem = listItemObject.GetComponent<PassiveSkillListItem>();
                        if (passiveSkillListItem != null) passiveSkillListItem.SetItemData(vtOptionList[find]);
                    }
                }
            }
        }
    }
}
