/*
 * Holds nested helpers for a character detail dialog. Only OptionInfo has behaviour: it buffers
 * name-value pairs and later writes them into stat label pairs in one pass.
 */
using UnityEngine;
using System.Collections.Generic;

public class InventoryCharacterDetailInfo : BaseDialog
{
    public class CharacterBaseInfo
    {
        private UILabel characterNameLabel;
        private UILabel guildNameLabel;
        private UILabel levelLabel;
        private UISlider levelSlider;

        public CharacterBaseInfo(Transform trnasform)
        {
        }

        public void Update()
        {

        }
    }

    public class ArenaInfo
    {
        public ArenaInfo()
        {

        }
    }


    public class OptionInfo
    {
        public struct OptionData
        {
            public string optionName;
            public int optionValue;

            public OptionData(string _optionName, int _optionValue)
            {
                optionName = _optionName;
                optionValue = _optionValue;
            }
        }

        /// <summary>
        /// Labels are filled by position, so entry i of optionDatas goes to optionLabels[i].
        /// </summary>
        List<StatOptionLabelPair> optionLabels = new List<StatOptionLabelPair>();
        List<OptionData> optionDatas = new List<OptionData>();

        public OptionInfo()
        {
        }

        public void AddOptionData(string optionName, int optionValue)
        {
            optionDatas.Add(new OptionData(optionName, optionValue));
        }

        /// <summary>
        /// Needs at least as many labels as buffered entries, or the indexer throws. The buffer is
        /// cleared afterwards, so each batch is applied once.
        /// </summary>
        public void ApplyOptionDatas()
        {
            int i = 0;
            foreach (var data in optionDatas)
            {
                optionLabels[i++].UpdateText(data.optionName, data.optionValue);
            }

            optionDatas.Clear();
        }
    }
}
