/*
 * Attaches a grade effect to a card. The item's group row gives an effect type, which is matched
 * against two system variables to pick a pooled effect prefab. That prefab is parented under the
 * given transform with its local transform reset. Items with no group or an unmatched type get
 * nothing.
 */
using UnityEngine;

namespace CardEffectHelp
{
    public class CardEffectHelper
    {
        public static void CreateEffect(int itemId, Transform trans)
        {
            l_ItemGroup itemGroup = GetItemGroup(itemId);

            if (itemGroup != null)
            {
                string effectName = GetEffectName(itemGroup.Effect);

                if (string.IsNullOrEmpty(effectName) == false)
                {
                    GameObject effectObj = GameObjectAllocator.AllocatePool(effectName, "newui.assetbundle");

                    // Local position, rotation and scale are reset after parenting so the effect
                    // sits at the parent's origin at its own size.
                    effectObj.transform.parent = trans;
                    effectObj.transform.localScale = Vector3.one;

                    effectObj.transform.localRotation = Quaternion.identity;
                    effectObj.transform.localPosition = Vector3.zero;
                }
            }
        }

        private static string GetEffectName(int effectType)
        {
            string effectName = string.Empty;

            int specialEffectType = l_SystemVariable.GetData<int>("ItemGroupEffect_Special");
            int normalEffectType = l_SystemVariable.GetData<int>("ItemGroupEffect_Normal");

            // If both system values were equal, the special effect would win because it is checked
            // first.
            if (effectType == specialEffectType)
            {
                effectName = "FX_Ui_CardGrade 02";
            }
            else if (effectType == normalEffectType)
            {
                effectName = "FX_Ui_CardGrade 03";
            }

            return effectName;
        }

        public static l_ItemGroup GetItemGroup(int itemId)
        {
            l_ItemGroup itemGroup = l_ItemGroup.List.Find(x => x.ItemID == itemId);

            return itemGroup;
        }
    }
}
