// The player's bow hand in a battle, as the device hands it to the game: the bow loader's slider drawn and let go.
using System;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Shots as a player makes them: the bow loader's slider (UIArrowLoaderBow.frameSlider) dragged past its pull mark,
    /// held at the device's pace until the bow is fully drawn (the game measures the draw on the clock), then, with the
    /// cross hairs on the enemy (the aim follows the enemy as it circles), let go (the slider's drag ends).
    /// </summary>
    static class Archer
    {
        /// <summary>One shot; true when it was let go with the cross hairs on the enemy (an aimed shot).</summary>
        public static bool Shoot(LobbyFixture game)
        {
            var loader = BattleUIManager.BaseScene.GetComponentInChildren<UIArrowLoaderBow>(true);
            var bow = (TheLocalBow)Singleton<PlayerManager>.Instance.RepPlayer;
            game.RunUntil(() => bow.GetCurState() == TheLocalBow.SkillState.IDLE && loader.gameObject.activeInHierarchy, 3000, "the bow ready");
            // Aiming first: the enemy circles the player, the cross hairs stay where the player holds the device.
            game.RunUntil(() => UnitySingleton<CrosshairsPosition>.Instance.IsEnemyTargeted, 600);
            c_BattleCastedSkill before = Cache.Room.BattleCastedSkillList.LastOrDefault();
            loader.frameSlider.value = 0.6f;
            Paced(game, () =>
            {
                c_BattleCastedSkill cast = Cache.Room.BattleCastedSkillList.LastOrDefault();
                return bow.GetCurState() == TheLocalBow.SkillState.MAX_ZOOM && cast != before
                    && (DateTime.Now - cast.CastTime).TotalMilliseconds > Cache.Room.Me.Weapon.PullingTime;
            }, 300, "the bow drawn");
            // Still on the enemy (or back on it before the drawn bow starts to shake).
            bool aimed = game.RunUntil(() => UnitySingleton<CrosshairsPosition>.Instance.IsEnemyTargeted, 60);
            loader.frameSlider.onDragFinished();
            game.RunUntil(() => bow.GetCurState() != TheLocalBow.SkillState.MAX_ZOOM, 300, "the arrow away");
            return aimed;
        }

        /// <summary>Frames at the engine's pace (one fixed step of real time each) until the condition holds.</summary>
        static void Paced(LobbyFixture game, Func<bool> condition, int maxFrames, string what)
        {
            var clock = System.Diagnostics.Stopwatch.StartNew();
            for (int i = 0; i < maxFrames; i++)
            {
                if (condition()) return;
                EngineLoop.Frame();
                int ahead = (int)((i + 1) * EngineLoop.FixedStep * 1000 - clock.ElapsedMilliseconds);
                if (ahead > 0) System.Threading.Thread.Sleep(ahead);
            }
            if (!condition()) throw new TimeoutException("no " + what + " after " + maxFrames + " frames; open: " + string.Join(", ", game.OpenScreens()));
        }
    }
}
