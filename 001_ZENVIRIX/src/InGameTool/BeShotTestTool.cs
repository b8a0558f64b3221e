/*
 * Simulates an enemy shooting at the player. It sends offline battle notifications, using a skill
 * id that can be picked from a list of arrow skills. Shoot sends a cast and then a fire
 * notification, with the cast time moved back by the pulling time. AdjustFireInfo is static and
 * lets other code overwrite a fired skill's obstruction power and skill-cancel flag while this
 * panel is active. The H and B keys trigger head and body shots.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Kender.uGUI;

namespace InGameTool
{
    public class BeShotTestTool : UnitySingleton<BeShotTestTool>
    {
        [HideInInspector]
        public InputField PullingTime;

        [HideInInspector]
        public InputField ObstructivePower;

        [HideInInspector]
        public Toggle EnableDrawCancelOption;
        [HideInInspector]
        public Toggle DrawCancel;
        public byte colliderIndex = 0;
        [HideInInspector]
        public ComboBox comArrowType;
        public int skillId = 0;
        /// <summary>
        /// Starts from the default skill id, then fills the combo box with the ids of skills whose
        /// IsArrow is not zero.
        /// </summary>
        void Start()
        {
            skillId = WorkaroundUtil.GetDefaultSkillId();

            comArrowType.gameObject.SetActive(true);
            comArrowType.OnSelectionChanged = this.onChangeArrow;
            comArrowType.ClearItems();
         
            foreach( l_Skill skill in l_Skill.List )
            {
                if (skill.IsArrow == 0)
                    continue;
                comArrowType.AddItems(string.Format("{0}", skill.Id));
            }
        }

        public void onChangeArrow(int n)
        {
            // The caption is split on '_' and its last piece is parsed. A plain id caption such as
            // "1203" splits into the single piece "1203", which gives 1203.
            string caption = comArrowType.Items[n].Caption;
            string[] arrowString = caption.Split('_');
            skillId = arrowString[arrowString.Length - 1].ToInt32();
        }

        TheHumanHud player
        {
            get { return Singleton<PlayerManager>.Instance.RepPlayer; }
        }

        TheBasePlayer enemy
        {
            get { return Singleton<PlayerManager>.Instance.AnyEnemy; }
        }

        public void OnClick_Head()
        {
            Shoot(HitType.Knock, HitPoint.Head);
        }

        public void OnClick_Body()
        {
            Shoot(HitType.Hit, HitPoint.Body);
        }

        public void OnClick_HorseHead()
        {
            Shoot(HitType.HorseKnock, HitPoint.HorseHead);
        }

        public void OnClick_HorseBody()
        {
            Shoot(HitType.Hit, HitPoint.HorseBody);
        }

        public void OnClick_PvpWeak()
        {
            Shoot(HitType.PvpWeak, HitPoint.PvpWeak);
        }

        public void OnClick_Item1()
        {
            UseItem(1);
        }

        public void OnClick_Item2()
        {
            UseItem(2);
        }

        void Shoot(HitType hitType, HitPoint hitPoint)
        {
            int pullingTime = PullingTime.text.ToInt32();
            // The fire time is now, and the cast time is pullingTime seconds earlier. For example,
            // typing 3 sends a cast 3 seconds before the fire.
            DateTime bowingStartDate = DateTime.Now;

            Singleton<Rpc>.I.BattleOfflineProxyTool.NotifyEnemyCast(skillId, bowingStartDate - new TimeSpan(0, 0, 0, pullingTime));
            Singleton<Rpc>.I.BattleOfflineProxyTool.NotifyEnemyFire(skillId, hitType, hitPoint, bowingStartDate);
        }

        void UseItem(int itemSlot)
        {
            Singleton<Rpc>.I.BattleOfflineProxyTool.NotifyEnemyUseItem(itemSlot);
        }

        void Update()
        {
            if (Input.GetKeyDown(KeyCode.H))
            {
                OnClick_Head();
            }

            if (Input.GetKeyDown(KeyCode.B))
            {
                OnClick_Body();
            }
        }

        /// <summary>
        /// Only changes fireInfo when an instance exists, its game object is active in the
        /// hierarchy, and EnableDrawCancelOption is on. Otherwise fireInfo is left as it was.
        /// </summary>
        public static void AdjustFireInfo(c_BattleFiredSkill fireInfo)
        {
            if (!UnitySingleton<BeShotTestTool>.ExistInstance())
                return;

            BeShotTestTool instance = UnitySingleton<BeShotTestTool>.Instance;
            if (!instance.gameObject.activeInHierarchy)
                return;

            if (!instance.EnableDrawCancelOption.isOn)
                return;
            
            fireInfo.OP = instance.ObstructivePower.text.ToInt32();
            fireInfo.isPvpSkillCancel = instance.DrawCancel.isOn;
        }
    }
}
