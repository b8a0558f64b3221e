/*
 * Builds one section of the arena info panel from reward UI rows, either as a grid of option icons
 * or as a column of gear entries. SetData hides both containers and switches on as many row
 * backgrounds as the entries need. It then spawns one pooled prefab per entry under a position
 * slot and passes it the entry's ItemId.
 */
using UnityEngine;
using System.Collections.Generic;

public class ArenaInfoListItem : MonoBehaviour
{
    public UILabel TitleLabel;
    public GameObject OptionObj;
    public GameObject GearObj;
    public List<GameObject> RowOptionObjs;
    public List<GameObject> OneRowOptionPositions;
    public List<GameObject> TwoRowOptionPositions;
    public List<GameObject> ThreeRowOptionPositions;
    public List<GameObject> RowGearObjs;
    public GameObject OneRowGearPosition;
    public GameObject TwoRowGearPosition;
    public GameObject ThreeRowGearPosition;

    void Start()
    {

    }

    void Update()
    {

    }    

    /// <summary>
    /// Both option types go to the grid, and every other type goes to the gear column.
    /// </summary>
    public void SetData(List<l_RewardUI> arenaInfoList, int type)
    {
        OptionObj.SetActive(false);
        GearObj.SetActive(false);

        ActiveRowObject(type, arenaInfoList.Count);

        if (type == RewardUiType.ARENA_BASIC_OPTION || type == RewardUiType.ARENA_SPECIAL_OPTION)
        {
            SetOptionData(type, arenaInfoList);
        }
        else
        {
            SetGearData(arenaInfoList);
        }
    }

    /// <summary>
    /// Option rows take up to oneRowMax entries each and are capped at three rows. With four slots
    /// per row, 5 entries light two rows and 9 or more light three. Zero entries light none.
    /// </summary>
    private void ActiveRowObject(int type, int count)
    {
        for (int i = 0; i < RowOptionObjs.Count; i++)
        {
            RowOptionObjs[i].SetActive(false);
        }

        for (int i = 0; i < RowGearObjs.Count; i++)
        {
            RowGearObjs[i].SetActive(false);
        }

        if (type == RewardUiType.ARENA_BASIC_OPTION || type == RewardUiType.ARENA_SPECIAL_OPTION)
        {
            int oneRowMax = OneRowOptionPositions.Count;
            int rowNum = 0;
            if (count > 0)
            {
                rowNum = 1;
                if (count > oneRowMax * 2)
                {
                    rowNum = 3;
                }
                else if (count > oneRowMax)
                {
                    rowNum = 2;
                }
            }

            for (int i = 0; i < rowNum; i++)
            {
                RowOptionObjs[i].SetActive(true);
            }
        }
        else
        {
            // Gear shows one row per entry, up to RowGearObjs.Count rows.
            for (int i = 0; i < count && i < RowGearObjs.Count; i++)
            {
                RowGearObjs[i].SetActive(true);
            }
        }
    }

    private void SetOptionData(int type, List<l_RewardUI> arenaInfoList)
    {
        OptionObj.SetActive(true);

        if (type == RewardUiType.ARENA_BASIC_OPTION)
        {
            TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_02);
        }
        else
        {
            TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_01);
        }

        // Entry j goes to row j / oneRowMax at column j minus the slots of the rows before it.
        // With four slots per row, entry 5 lands in TwoRowOptionPositions[1].
        int oneRowMax = OneRowOptionPositions.Count;
        for (int j = 0; j < arenaInfoList.Count; j++)
        {
            GameObject parentObj = null;
            if (j < oneRowMax)
            {
                parentObj = OneRowOptionPositions[j];
            }
            else if (j < oneRowMax * 2)
            {
                parentObj = TwoRowOptionPositions[j - oneRowMax];
            }
            else
            {
                parentObj = ThreeRowOptionPositions[j - oneRowMax * 2];
            }

            GameObject newObj = MakeItemObj(parentObj, "SpecialOptionArena");
            if (newObj != null)
            {
                SpecialOptionArena specialOption = newObj.GetComponent<SpecialOptionArena>();

                l_RewardUI RewardUI = arenaInfoList[j];
                specialOption.SetData(type, RewardUI.ItemId);
            }
        }
    }

    /// <summary>
    /// SetParent keeps the world position here, so local position, scale and rotation are reset to
    /// sit exactly on the slot. A failed allocation returns null, and callers then skip that entry.
    /// </summary>
    private GameObject MakeItemObj(GameObject parentObj, string prefabName)
    {
        GameObject newObj = GameObjectAllocator.Allocate(prefabName, "commonui.assetbundle");
        if (newObj != null)
        {
            newObj.transform.SetParent(parentObj.transform);
            newObj.transform.localPosition = Vector3.zero;
            newObj.transform.localScale = Vector3.one;
            newObj.transform.localRotation = Quaternion.identity;
        }
        return newObj;
    }

    /// <summary>
    /// The first two entries get their own slots, and every later entry shares
    /// ThreeRowGearPosition. Only the first entry hides its separator line.
    /// </summary>
    private void SetGearData(List<l_RewardUI> arenaInfoList)
    {
        GearObj.SetActive(true);

        TitleLabel.text = UIHelp.UIHelper.GetLocalSwitchUI(UI_MESSAGE.ArenaInfo_03);

        for (int j = 0; j < arenaInfoList.Count; j++)
        {
            GameObject parentObj = null;
            if (j == 0)
            {
                parentObj = OneRowGearPosition;
            }
            else if (j == 1)
            {
                parentObj = TwoRowGearPosition;
            }
            else
            {
                parentObj = ThreeRowGearPosition;
            }

            GameObject newObj = MakeItemObj(parentObj, "ArenaGearInfoItem");
            if (newObj != null)
            {
                ArenaGearInfoItem GearInfo = newObj.GetComponent<ArenaGearInfoItem>();
                GearInfo.SetData(arenaInfoList[j].ItemId, j == 0);
            }
        }
    }
}
