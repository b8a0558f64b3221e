/*
 * Lets a tester choose which part of a creature the main camera should aim at, and offers a few
 * battle toggles. Each attack button stores a handler in lookAtHandler. There are two kinds of
 * handler: one finds a collider by a regular expression on its name, and the other finds a game
 * object with a custom lookup. Nothing is aimed until LookAtTestTarget is called with a creature
 * root. Then the stored handler turns the main camera toward the centre of the chosen collider's
 * bounds. The auto-skill toggles pass zero-based slot indices to AutoAttack.
 */
using UnityEngine.UI;
using UnityEngine;
using System.Text.RegularExpressions;
using System;

namespace InGameTool
{
    public class AttackPanel : UnitySingleton<AttackPanel>
    {
        /// <summary>
        /// Read through IsSkillCancel, so it has to be assigned before that property is used.
        /// </summary>
        [HideInInspector]
        public Toggle SkillCancel;

        #region LookAtTarget
        /// <summary>
        /// Null means no target part is chosen, and LookAtTestTarget then does nothing. Each
        /// OnClick_Attack button replaces it.
        /// </summary>
        private Action<GameObject> lookAtHandler;
        #endregion

        #region AttackTarget
        // 공격 가능한 콜라이더 이름의 정규식
        private Regex colliderNameToAttack;
        #endregion

        public bool IsSkillCancel
        {
            get
            {
                return SkillCancel.isOn;
            }
        }

        public void OnClick_AttackBody()
        {
            // Matches names that start with "Collider_H" and end in a space followed by Pelvis,
            // Spine or Spine1, for example "Collider_Hx Spine1".
            lookAtHandler = CreateLookAtHandlerWithRegex("^Collider_H.* (Pelvis|Spine|Spine1)$");
        }

        public void OnClick_AttackNone()
        {
            lookAtHandler = null;
        }

        public void OnClick_AttackHead()
        {
            lookAtHandler = CreateLookAtHandlerWithRegex("^Collider_H.* Head$");
        }

        public void OnClick_AttackHorseBody()
        {
            // The "Collider_V" prefix separates these colliders from the "Collider_H" ones used
            // for the body and head buttons.
            lookAtHandler = CreateLookAtHandlerWithRegex("^Collider_V.* Spine$");
        }

        public void OnClick_AttackHorseHead()
        {
            lookAtHandler = CreateLookAtHandlerWithRegex("^Collider_V.* Head$");
        }

        public void OnClick_AttackCurrentPvpCrack()
        {
            lookAtHandler = CreateLookAtHandlerWithRegex("^PvpCrackPoint");
        }

        public void OnClick_AttackPvpWeak()
        {
            lookAtHandler = CreateLookAtHandlerWithRegex("^PvpWeakPoint");
        }

        public void OnClick_AttackPveSkillCancel()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                // Expects a PlayerPveSkillCancelPoint somewhere under the creature root. The
                // returned object is then handled by the null check in
                // CreateLookAtHandlerWithGameObjectFinder.
                PlayerPveSkillCancelPoint skillCancelPoint = creatureRoot.GetComponentInChildren<PlayerPveSkillCancelPoint>();
                return skillCancelPoint.ActiveSkillCancelColliderObj;
            });
        }

        public void OnClick_AttackPveWeak()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                PlayerPveWeakPoint weakPoint = creatureRoot.GetComponentInChildren<PlayerPveWeakPoint>();
                return weakPoint.AnyActiveWeakPointGO;
            });
        }

        public void OnClick_AttackPveParts1()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                // Returns the collider object of the first fragile whose PartType is
                // DestroyParts1. If no fragile matches, it logs an error and returns null, so the
                // camera does not move. The four Parts buttons below do the same for parts 2 to 5.
                MonsterFragileSystem monsterFragile = creatureRoot.GetComponentInChildren<MonsterFragileSystem>();
                for (var i = 0; i < monsterFragile.fragiles.Length; i++)
                {
                    if (monsterFragile.fragiles[i].PartType != HitPoint.DestroyParts1)
                        continue;

                    return monsterFragile.fragiles[i].Collider.gameObject;
                }

                CDebug.LogError("Can not find Parts1!");
                return null;
            });
        }

        public void OnClick_AttackPveParts2()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                MonsterFragileSystem monsterFragile = creatureRoot.GetComponentInChildren<MonsterFragileSystem>();
                for (var i = 0; i < monsterFragile.fragiles.Length; i++)
                {
                    if (monsterFragile.fragiles[i].PartType != HitPoint.DestroyParts2)
                        continue;

                    return monsterFragile.fragiles[i].Collider.gameObject;
                }

                CDebug.LogError("Can not find Parts2!");
                return null;
            });
        }

        public void OnClick_AttackPveParts3()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                MonsterFragileSystem monsterFragile = creatureRoot.GetComponentInChildren<MonsterFragileSystem>();
                for (var i = 0; i < monsterFragile.fragiles.Length; i++)
                {
                    if (monsterFragile.fragiles[i].PartType != HitPoint.DestroyParts3)
                        continue;

                    return monsterFragile.fragiles[i].Collider.gameObject;
                }

                CDebug.LogError("Can not find Parts3!");
                return null;
            });
        }

        public void OnClick_AttackPveParts4()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                MonsterFragileSystem monsterFragile = creatureRoot.GetComponentInChildren<MonsterFragileSystem>();
                for (var i = 0; i < monsterFragile.fragiles.Length; i++)
                {
                    if (monsterFragile.fragiles[i].PartType != HitPoint.DestroyParts4)
                        continue;

                    return monsterFragile.fragiles[i].Collider.gameObject;
                }

                CDebug.LogError("Can not find Parts4!");
                return null;
            });
        }

        public void OnClick_AttackPveParts5()
        {
            lookAtHandler = CreateLookAtHandlerWithGameObjectFinder(creatureRoot =>
            {
                MonsterFragileSystem monsterFragile = creatureRoot.GetComponentInChildren<MonsterFragileSystem>();
                for (var i = 0; i < monsterFragile.fragiles.Length; i++)
                {
                    if (monsterFragile.fragiles[i].PartType != HitPoint.DestroyParts5)
                        continue;

                    return monsterFragile.fragiles[i].Collider.gameObject;
                }

                CDebug.LogError("Can not find Parts5!");
                return null;
            });
        }

        /// <summary>
        /// The pattern is captured here and compiled again on every call. The camera only moves
        /// when QueryAttackTestCollider finds a collider, and that method throws instead of
        /// returning null when no collider name matches.
        /// </summary>
        private Action<GameObject> CreateLookAtHandlerWithRegex(string regexExpression)
        {
            return (creatureRoot) =>
            {
                
                Regex colliderRegex = new Regex(regexExpression);
                Collider testAttackCollider = QueryAttackTestCollider(creatureRoot, colliderRegex);

                if (testAttackCollider != null)
                {
                    UnitySingleton<MainCamera>.Instance.transform.LookAt(testAttackCollider.bounds.center);
                }
            };
        }

        /// <summary>
        /// The finder may return null, which leaves the camera where it is. A non-null object has
        /// its Collider fetched through GetComponentSurely, and the camera looks at that collider's
        /// bounds centre.
        /// </summary>
        private Action<GameObject> CreateLookAtHandlerWithGameObjectFinder(Func<GameObject, GameObject> gameObjectFinder)
        {
            return (creatureRoot) =>
            {
                GameObject gameObject = gameObjectFinder.Invoke(creatureRoot);
                if (gameObject != null)
                {
                    Collider collider = gameObject.GetComponentSurely<Collider>();
                    UnitySingleton<MainCamera>.Instance.transform.LookAt(collider.bounds.center);
                }
            };

        }

        /// <summary>
        /// Call this with the root of the creature to aim at, after a target button has been
        /// pressed. Before any button is pressed, or after AttackNone, it returns without doing
        /// anything.
        /// </summary>
        public void LookAtTestTarget(GameObject creatureRoot)
        {
            if (lookAtHandler == null)
                return;

            lookAtHandler(creatureRoot);
        }

        /// <summary>
        /// Checks every collider in the creature's hierarchy, inactive ones left out by Unity's
        /// default, and returns the first whose name matches. If none match it throws, and the
        /// message includes the pattern.
        /// </summary>
        private static Collider QueryAttackTestCollider(GameObject creatureRoot, Regex regexColliderNameToAttack)
        {
            var colliders = creatureRoot.GetComponentsInChildren<Collider>();
            foreach(var c in colliders)
            {
                if (regexColliderNameToAttack.IsMatch(c.name))
                    return c;
            }

            throw new Exception(YYY.With("Failed to find collider with name '{0}'", regexColliderNameToAttack));
        }

        public void BattleWin()
        {
        }

        public void BattleLose()
        {
        }

        public void BattleTimeOut()
        {
        }

        public void OnToggle_AutoAttack(bool value)
        {
        }

        public void OnToggle_AutoSkillSlot1(bool value)
        {
            // Toggle slot 1 maps to AutoAttack index 0 and slot 2 to index 1.
            Singleton<AutoAttack>.Instance.PlayAutoSkill(0, value);
        }

        public void OnToggle_AutoSkillSlot2(bool value)
        {
            Singleton<AutoAttack>.Instance.PlayAutoSkill(1, value);
        }
    }
}
