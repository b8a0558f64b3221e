/*
 * Builds a character's stat readout as four stacked label groups under one root, each group a
 * heading label plus a column of sub-labels created on demand. DetailInfoGroupList.Update clears
 * its accumulation buffers and runs the cached equipped items and the selected player's costume
 * items through the accumulation step. It then writes one sub-label line per buffer entry, has
 * each group trim unused sub-labels and measure its height, and moves each group down by the total
 * height of the groups above it. The MonoBehaviour builds the list in Awake from its own
 * GameObject and forwards UpdateInfo to it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CharacterDetailInfo : MonoBehaviour
{
    /// <summary>
    /// Wraps one group root: the UILabel on the root is the heading, and sub-labels are child
    /// objects indented to the right and stacked below it. Callers write text by index during a
    /// pass, then call UpdateSubLabels once to drop leftovers and lay the group out.
    /// </summary>
    public class CharacterDetailInfoLabelGroup
    {
        private GameObject rootObject = null;
        private UILabel mainLabel = null;

        private List<UILabel> subLabels = new List<UILabel>();
        /// <summary>
        /// Horizontal offset, in local units, of every sub-label relative to the group root.
        /// </summary>
        float identDist = 34f;

        /// <summary>
        /// Heading height plus all sub-label heights; it is recomputed only by UpdateSubLabels.
        /// </summary>
        float infoGroupHeight = 0f;

        /// <summary>
        /// Highest sub-label index requested since the last UpdateSubLabels; -1 means none.
        /// </summary>
        int lastUpdatedSubLabelIndex = -1;

        Color textColor = new Color();

        public CharacterDetailInfoLabelGroup(GameObject _rootObject, Color _textColor)
        {
            rootObject = _rootObject;
            // The root must carry a UILabel, because NewLabel copies font, size, depth and pivot
            // from this heading.
            mainLabel = rootObject.transform.GetComponent<UILabel>();

            textColor = _textColor;
        }

        public int GetSubLabelCount()
        {
            return subLabels.Count;
        }

        public float GetTextsHeight()
        {
            return infoGroupHeight;
        }

        /// <summary>
        /// Creates a sub-label child that matches the heading's font, width, height, depth and
        /// pivot, but uses a fixed size 20 font, the group colour and ResizeHeight overflow so
        /// wrapped text grows the label downward. It is appended to subLabels, so its index equals
        /// the old count.
        /// </summary>
        private UILabel NewLabel()
        {
            GameObject objPrefab = new GameObject("SubLabel");
            UILabel newSubLabel = objPrefab.AddComponent<UILabel>();
            newSubLabel.alignment = NGUIText.Alignment.Left;
            newSubLabel.ambigiousFont = mainLabel.ambigiousFont;
            newSubLabel.width = mainLabel.width;
            newSubLabel.height = mainLabel.height;
            newSubLabel.depth = mainLabel.depth;
            newSubLabel.pivot = mainLabel.pivot;
            newSubLabel.fontSize = 20;
            newSubLabel.color = textColor;
            newSubLabel.overflowMethod = UILabel.Overflow.ResizeHeight;
            objPrefab.transform.parent = rootObject.transform;
            objPrefab.transform.localPosition = Vector3.zero;
            objPrefab.transform.localScale = Vector3.one;
            objPrefab.transform.localRotation = Quaternion.identity;
            // Copies the root's layer so the camera that draws the heading also draws the
            // sub-label.
            objPrefab.layer = rootObject.layer;

            subLabels.Add(newSubLabel);

            return newSubLabel;
        }

        /// <summary>
        /// Creation only appends one label, so indices are expected in order 0, 1, 2; asking for
        /// index 5 while two labels exist returns a new label stored at index 2.
        /// </summary>
        public UILabel QueryLabel(int index)
        {
            UILabel tempSubLabel = null;

            // Records the highest index touched so that UpdateSubLabels keeps every label up to
            // it.
            lastUpdatedSubLabelIndex = Math.Max(index, lastUpdatedSubLabelIndex);

            if (index >= subLabels.Count)
            {
                tempSubLabel = NewLabel();
            }
            else
            {
                tempSubLabel = subLabels[index];
            }

            // Reactivates the label in case it was hidden earlier.
            tempSubLabel.gameObject.SetActive(true);
            return tempSubLabel;
        }

        public void SetSubLabelText(int subLabelIndex, string text)
        {
            UILabel tempSubLabel = QueryLabel(subLabelIndex);
            tempSubLabel.text = text;
        }

        /// <summary>
        /// Ends a write pass: it trims, then places sub-labels top-down starting one heading height
        /// below the root and sums their heights. With a heading of 30 and sub-labels of 24 and 40,
        /// they land at y = -30 and -54 and the group height is 94.
        /// </summary>
        public void UpdateSubLabels()
        {
            infoGroupHeight = 0;


            // Sub-labels past the highest index used this pass are removed, so a group that got
            // no text this pass loses all of its sub-labels.
            for (int i = subLabels.Count - 1; i > lastUpdatedSubLabelIndex; --i)
            {
                UILabel deleteLabel = subLabels[i];
                subLabels.RemoveAt(i);
                UnityEngine.Object.DestroyObject(deleteLabel.gameObject);
            }

            Vector3 nextLocalPos = new Vector3(identDist, -mainLabel.height, 0f);
            infoGroupHeight += mainLabel.height;

            foreach (UILabel label in subLabels)
            {
                label.transform.localPosition = nextLocalPos;
                nextLocalPos.Set(nextLocalPos.x, nextLocalPos.y - label.height, nextLocalPos.z);
                infoGroupHeight += label.height;
            }

            // Resets the pass marker, so a group that is not written again before the next call
            // loses its sub-labels.
            lastUpdatedSubLabelIndex = -1;
        }

        /// <summary>
        /// Moves only the root's y and keeps its x and z.
        /// </summary>
        public void UpdatePositionY(float posY)
        {
            rootObject.transform.localPosition = new Vector3(
                rootObject.transform.localPosition.x, 
                posY, 
                rootObject.transform.localPosition.z);
        }
    }


    /// <summary>
    /// Owns the four label groups, keyed by group type, and the per-pass buffers whose entries
    /// become sub-label lines.
    /// </summary>
    public class DetailInfoGroupList
    {
        /// <summary>
        /// Values run consecutively from 0, and Update walks them in this order to stack the
        /// groups; OPTION_END is only a loop bound and has no group.
        /// </summary>
        public enum EInfoGroupType
        {
            EQUIP_OPTION = 0,
            ENCHANT_OPTION,
            SET_OPTION,
            SPECIAL_OPTION,
            OPTION_END
        }

        private GameObject rootObject = null;

        private Dictionary<EInfoGroupType, CharacterDetailInfoLabelGroup> infoGroupList = new Dictionary<EInfoGroupType, CharacterDetailInfoLabelGroup>();

        /// <summary>
        /// Stat totals keyed by stat type; the three StatOption buffers feed the equip, enchant and
        /// set groups, and the int-keyed buffer holds finished text lines for the special group.
        /// </summary>
        private Dictionary<StatOption, int> innateStatAccumulateBuffer = new Dictionary<StatOption, int>();
        private Dictionary<StatOption, int> rankStatAccumulateBuffer = new Dictionary<StatOption, int>();
        private Dictionary<StatOption, int> setOptionAccumulateBuffer = new Dictionary<StatOption, int>();
        private Dictionary<int, string> specialOptionAccumulateBuffer = new Dictionary<int, string>();

        public DetailInfoGroupList(GameObject _rootObject, Color _color)
        {
            rootObject = _rootObject;

            // Each named child must sit directly under the root, because FindChild returns null
            // when it is missing and .gameObject is then read from null.
            infoGroupList.Add(EInfoGroupType.EQUIP_OPTION, new CharacterDetailInfoLabelGroup(rootObject.transform.FindChild("EquipOptions").gameObject, _color));
            infoGroupList.Add(EInfoGroupType.ENCHANT_OPTION, new CharacterDetailInfoLabelGroup(rootObject.transform.FindChild("EnchantOptions").gameObject, _color));
            infoGroupList.Add(EInfoGroupType.SET_OPTION, new CharacterDetailInfoLabelGroup(rootObject.transform.FindChild("SetOptions").gameObject, _color));
            infoGroupList.Add(EInfoGroupType.SPECIAL_OPTION, new CharacterDetailInfoLabelGroup(rootObject.transform.FindChild("SpecialOptions").gameObject, _color));
        }

        /// <summary>
        /// Adds statValue to the entry for eStatType and creates the entry the first time;
        /// StatOption.None is ignored. For example, adding Attack 5 and then Attack 3 leaves Attack
        /// 8.
        /// </summary>
        private void StatAccumulate(
            ref Dictionary<StatOption, int> statAccumulateBuffer,
            StatOption eStatType,
            int statValue)
        {
            if (eStatType == StatOption.None) return;

            if (statAccumulateBuffer.ContainsKey(eStatType))
            {
                statAccumulateBuffer[eStatType] += statValue;
            }
            else
            {
                statAccumulateBuffer.Add(eStatType, statValue);
            }
        }

        private void UpdateStatAccumulateBuffersFromItemList(List<vt_PlayerItem> itemList)
        {
            for (int j = 0; j < itemList.Count; j++)
            {
            }
        }

        /// <summary>
        /// Writes one line per buffer entry, the stat name, a space and the total, into consecutive
        /// sub-labels starting at index 0, in the dictionary's enumeration order.
        /// </summary>
        private void UpdateStatData(EInfoGroupType infoGroupType, Dictionary<StatOption, int> statDataList)
        {
            int subLabelIndex = 0;
            foreach (KeyValuePair<StatOption, int> entry in statDataList)
            {
                String tempString = ItemInfoParser.GetPropertyIndexToString(entry.Key) + " " + entry.Value.ToString();
                infoGroupList[infoGroupType].SetSubLabelText(subLabelIndex, tempString);
                ++subLabelIndex;
            }
        }

        public void Update()
        {
            // Buffers are cleared first so totals don't carry over from the previous call.
            innateStatAccumulateBuffer.Clear();
            rankStatAccumulateBuffer.Clear();
            setOptionAccumulateBuffer.Clear();
            specialOptionAccumulateBuffer.Clear();

            UpdateStatAccumulateBuffersFromItemList(Cache.Me.ListPlayerEquipItem);

            // The next line reads AllItemUiids from this result, so it needs a costume entry for
            // the selected player.
            vt_PlayerCostume playercostume = Cache.Me.ListPlayerCostume.Find(e => e.PlayerId == Cache.Me.SelectedPlayer.PlayerId);

            // Keeps the player's items whose ItemUiid appears among the costume's item ids.
            List<vt_PlayerItem> playerCostumeItem = Cache.Me.ListPlayerItem.FindAll(e => new List<long>(playercostume.AllItemUiids).Exists(c => c == e.ItemUiid));
            UpdateStatAccumulateBuffersFromItemList(playerCostumeItem);

            UpdateStatData(EInfoGroupType.EQUIP_OPTION, innateStatAccumulateBuffer);
            UpdateStatData(EInfoGroupType.ENCHANT_OPTION, rankStatAccumulateBuffer);
            UpdateStatData(EInfoGroupType.SET_OPTION, setOptionAccumulateBuffer);

            int specialOptionIndex = 0;
            foreach (string option in specialOptionAccumulateBuffer.Values)
            {
                infoGroupList[EInfoGroupType.SPECIAL_OPTION].SetSubLabelText(specialOptionIndex, option);
                ++specialOptionIndex;
            }

            // Layout has to come after all text is written, because UpdateSubLabels removes labels
            // past the highest index written in this pass.
            foreach (CharacterDetailInfoLabelGroup labelGroup in infoGroupList.Values)
            {
                labelGroup.UpdateSubLabels();
            }

            float stackedGroupHeight = 0f;

            // iter starts at the second group and iter2 trails one behind, so each group's y is
            // minus the summed heights of the groups above it. Heights 100, 60 and 80 put enchant
            // at -100, set at -160 and special at -240, and the equip group is not moved.
            for (EInfoGroupType iter = EInfoGroupType.ENCHANT_OPTION, iter2 = EInfoGroupType.EQUIP_OPTION; iter < EInfoGroupType.OPTION_END; ++iter, ++iter2)
            {
                stackedGroupHeight -= infoGroupList[iter2].GetTextsHeight();
                infoGroupList[iter].UpdatePositionY(stackedGroupHeight);
            }
        }
    }

    DetailInfoGroupList detailInfoGroupList;

    public Color subLabelColor;

    /// <summary>
    /// subLabelColor is read only here, so changing it after Awake does not recolour the
    /// sub-labels.
    /// </summary>
    void Awake()
    {
        detailInfoGroupList = new DetailInfoGroupList(gameObject, subLabelColor);
    }

    public void UpdateInfo()
    {
        // Does nothing until Awake has built the list.
        if (detailInfoGroupList != null)
        {
            detailInfoGroupList.Update();
        }
    }
}
