// The player's bow hand in a battle, as the device hands it to the game: the bow loader's slider drawn and let go.
using System;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Shots as a player makes them: the bow loader's slider (UIArrowLoaderBow.frameSlider) touched and dragged past its
    /// pull mark, held at the device's pace until the bow is fully drawn (the game measures the draw on the clock), then,
    /// with the cross hairs on the enemy (the player waits for the enemy circling it to come before them), let go.
    /// </summary>
    static class Archer
    {
        /// <summary>The device held level (its tilt as the accelerometer gives it), the aim at the camera's height.</summary>
        public static readonly Vector3 Level = new Vector3(-0.047f, -0.706f, 0.707f);

        /// <summary>One shot; true when it was let go with the cross hairs on the enemy (an aimed shot).</summary>
        public static bool Shoot(LobbyFixture game)
        {
            var loader = BattleUIManager.BaseScene.GetComponentInChildren<UIArrowLoaderBow>(true);
            var bow = (TheLocalBow)Singleton<PlayerManager>.Instance.RepPlayer;
            game.RunUntil(() => bow.GetCurState() == TheLocalBow.SkillState.IDLE && loader.gameObject.activeInHierarchy, 3000, "the bow ready");
            // Aiming first: the device held level; the enemy circles the player, the cross hairs stay where the device points.
            Input.Tilt(Level);
            game.RunUntil(() => UnitySingleton<CrosshairsPosition>.Instance.IsEnemyTargeted, 600);
            c_BattleCastedSkill before = Cache.Room.BattleCastedSkillList.LastOrDefault();
            // The touch on the slider, dragged past its pull mark and held.
            UICamera.Press(loader.frameSlider.gameObject);
            for (int i = 0; i < 8; i++)
            {
                UICamera.Drag(new Vector2(10f, 0f));
                EngineLoop.Frame();
            }
            Paced(game, () =>
            {
                c_BattleCastedSkill cast = Cache.Room.BattleCastedSkillList.LastOrDefault();
                return bow.GetCurState() == TheLocalBow.SkillState.MAX_ZOOM && cast != before
                    && (DateTime.Now - cast.CastTime).TotalMilliseconds > Cache.Room.Me.Weapon.PullingTime;
            }, 300, "the bow drawn");
            // Still on the enemy (or back on it before the drawn bow starts to shake).
            bool aimed = game.RunUntil(() => UnitySingleton<CrosshairsPosition>.Instance.IsEnemyTargeted, 60);
            UICamera.Release();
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
