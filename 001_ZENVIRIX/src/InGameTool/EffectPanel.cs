/*
 * Plays registered visual effects for testing. Player effects are parented under the HUD effect
 * transform from DamageUIRoot, and enemy effects under the transform of any current enemy. Button
 * handlers start one-shot effects. Toggle handlers start an effect when switched on and end it
 * when switched off. In both cases the effect event is first resolved to a prefab name through
 * EffectRegistrar.
 */
using UnityEngine.UI;
using UnityEngine;

namespace InGameTool
{
    public class EffectPanel : MonoBehaviour
    {
        /// <summary>
        /// Both properties are read again on each click, so they follow the current enemy and HUD
        /// instead of caching them.
        /// </summary>
        private Transform enemy { get { return Singleton<PlayerManager>.Instance.AnyEnemy.Transform; } }
        private Transform hudParent { get { return UnitySingleton<DamageUIRoot>.Instance.EffectTrans; } }

        /// <summary>
        /// Starting uses the "_A" argument, while ending uses only the prefab name and an empty
        /// string. On and off calls are matched by prefab name.
        /// </summary>
        private void ToggleEffect(EFFECT_EVENT evt, bool on, Transform parent)
        {
            EffectRegistrar.EffectInfo info = UnitySingleton<EffectRegistrar>.Instance.FindEffect(evt);
            if (on)
            {
                UnitySingleton<EffectPlayer>.Instance.StartEffect(info.PrefabName, parent, "_A");
            }
            else
            {
                UnitySingleton<EffectPlayer>.Instance.EndEffect(info.PrefabName, string.Empty);
            }
        }

        /// <summary>
        /// The same lookup and start as the "on" branch of ToggleEffect, used for effects that have
        /// no off state.
        /// </summary>
        private void StartEffect(EFFECT_EVENT evt, Transform parent)
        {
            EffectRegistrar.EffectInfo info = UnitySingleton<EffectRegistrar>.Instance.FindEffect(evt);
            UnitySingleton<EffectPlayer>.Instance.StartEffect(info.PrefabName, parent, "_A");
        }

        public void Player_OnClickHit()
        {
            StartEffect(EFFECT_EVENT.PLAYER_HIT, this.hudParent);
        }

        public void Player_OnClickHitFire()
        {
            StartEffect(EFFECT_EVENT.PLAYER_HIT_FIRE, this.hudParent);
        }

        public void Player_OnClickHitIce()
        {
            StartEffect(EFFECT_EVENT.PLAYER_HIT_ICE, this.hudParent);
        }

        public void Player_OnClickHitLightening()
        {
            StartEffect(EFFECT_EVENT.PLAYER_HIT_LIGHTENING, this.hudParent);
        }

        public void Player_OnToggleWarning(bool on)
        {
            ToggleEffect(EFFECT_EVENT.PLAYER_DANGER_STATE, on, this.hudParent);
        }

        public void Player_OnClickBlue()
        {
            StartEffect(EFFECT_EVENT.PLAYER_BLUE, this.hudParent);
        }

        public void Player_OnClickRed()
        {
            StartEffect(EFFECT_EVENT.PLAYER_RED, this.hudParent);
        }

        public void Player_OnClickShoot()
        {
            StartEffect(EFFECT_EVENT.PLAYER_SHOOT, this.hudParent);
        }

        public void Player_OnClickHeal()
        {
            StartEffect(EFFECT_EVENT.PLAYER_HEAL, this.hudParent);
        }

        public void Player_OnToggleDebuffFire(bool on)
        {
            ToggleEffect(EFFECT_EVENT.PLAYER_DEBUFF_FIRE, on, this.hudParent);
        }

        public void Player_OnToggleDebuffIce(bool on)
        {
            ToggleEffect(EFFECT_EVENT.PLAYER_DEBUFF_ICE, on, this.hudParent);
        }

        public void Player_OnToggleDebuffLightening(bool on)
        {
            ToggleEffect(EFFECT_EVENT.PLAYER_DEBUFF_LIGHTENING, on, this.hudParent);
        }

        public void Player_OnClickBreakShield()
        {
            StartEffect(EFFECT_EVENT.PLAYER_BREAK_SHIELD, this.hudParent);
        }

        /// <summary>
        /// Enemy effects attach to the enemy's transform, so they follow that enemy rather than the
        /// HUD.
        /// </summary>
        public void Enemy_OnClickHitBody()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_BODY, this.enemy);
        }

        public void Enemy_OnClickHitBodyFire()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_BODY_FIRE, this.enemy);
        }

        public void Enemy_OnClickHitBodyIce()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_BODY_ICE, this.enemy);
        }

        public void Enemy_OnClickHitBodyLightening()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_BODY_LIGHTENING, this.enemy);
        }

        public void Enemy_OnClickHitHead()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_HEAD, this.enemy);
        }

        public void Enemy_OnClickHitHeadFire()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_HEAD_FIRE, this.enemy);
        }

        public void Enemy_OnClickHitHeadIce()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_HEAD_ICE, this.enemy);
        }

        public void Enemy_OnClickHitHeadLightening()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HIT_HEAD_LIGHTENING, this.enemy);
        }

        public void Enemy_OnClickHeal()
        {
            StartEffect(EFFECT_EVENT.ENEMY_HEAL, this.enemy);
        }

        public void Enemy_OnToggleDebuffFire(bool on)
        {
            ToggleEffect(EFFECT_EVENT.ENEMY_DEBUFF_FIRE, on, this.enemy);
        }

        public void Enemy_OnToggleDebuffIce(bool on)
        {
            ToggleEffect(EFFECT_EVENT.ENEMY_DEBUFF_ICE, on, this.enemy);
        }

        public void Enemy_OnToggleDebuffLightening(bool on)
        {
            ToggleEffect(EFFECT_EVENT.ENEMY_DEBUFF_LIGHTENING, on, this.enemy);
        }

        public void Enemy_OnClickBreakShield()
        {
            StartEffect(EFFECT_EVENT.ENEMY_BREAK_SHIELD, this.enemy);
        }
    }
}
