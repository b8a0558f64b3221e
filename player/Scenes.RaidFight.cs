// Prefab content of a raid's fight: the bosses' breakable parts and attacks, the killed player's revive and give-up popups.
using System.Linq;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        static void RegisterRaidFight()
        {
            // A raid boss (l_Monster of l_Raid), as the stage's monster (Scenes.Battle.cs), with its breakable part
            // (PartWeakInUse1, DestroyParts1) on its left before its body, where the first slot's aim meets it; and its
            // attack: the fire trigger of its skill (l_Monster Skill1, l_Skill AnimationGroupName) leads its animator to
            // the shot state, whose fire point (PlayerSkill) throws the projectile (flown as an arrow) at the player.
            string[] bosses = { "goblin_king", "stone_giant", "fire_drake" };
            EngineLoop.RegisterPrefab(typeof(TheMonster), c =>
            {
                if (!bosses.Contains(c.name)) return;
                GameObject boss = ((TheMonster)c).Boss;
                var body = boss.GetComponent<PlayerCollider>();
                if (body.colliders.Any(p => p.PartType == HitPoint.DestroyParts1)) return;
                MonsterColliderData part = HitBox(boss.transform, "Collider_Parts1", HitPoint.DestroyParts1, new Vector3(-0.9f, 1.7f, -2.2f), new Vector3(0.6f, 0.6f, 0.4f));
                body.colliders = body.colliders.Concat(new[] { part }).ToArray();
                boss.GetComponent<MonsterFragileSystem>().fragiles = new[] { part };

                var animator = boss.GetComponent<Animator>();
                animator.runtimeAnimatorController = Resources.Load<RuntimeAnimatorController>(c.name);
                EngineLoop.PlaceholderStateBehaviour(animator.runtimeAnimatorController, typeof(MecanimBehaviour));
                EngineLoop.PlaceholderTransition(animator.runtimeAnimatorController, "Fire", "Shoot1");
                Transform hand = EngineLoop.PlaceholderChild(boss.transform, "Projectile1");
                hand.localPosition = new Vector3(0f, 2f, -2f);
                var projectile = hand.gameObject.AddComponent<ProjectileEffectData>();
                projectile.Velocity = 10f;
                hand.gameObject.AddComponent<CommonArrow>().OriginTransform = hand;
                var skills = (PlayerSkill)EngineLoop.PlaceholderComponent(boss, typeof(PlayerSkill));
                skills.skills = new[]
                {
                    new MonsterSkillProjectileData { skillType = WeaponType.Range, skillName = "Skill1", shootStateName = "Shoot1", aimStateName = "Aim1", projectile = projectile },
                };
            });

            // A killed raid player's popups: the revival (its gold and gold bar prices, how many are left: message 484) with
            // its give-up button, and the give-up's last question.
            EngineLoop.RegisterPrefab(typeof(BattleGiveUpPopUp), c =>
            {
                var popup = (BattleGiveUpPopUp)c;
                popup.converter.key = UI_MESSAGE.RevivalMainText.ToString();
                RaidParts.Button(c, "goldRevival/GoldRevivalButton", "OnGoldRevival");
                RaidParts.Button(c, "cashRevival/CashRevivalButton", "OnCashRevival");
                RaidParts.Button(c, "GiveUpButton", "OnGiveup");
            });
            EngineLoop.RegisterPrefab(typeof(BattleRevivalPopUp), c => RaidParts.Button(c, "GiveUpButton", "OnGiveUP"));
            // The battle UI's camera (NGUI's UICamera sits on a Camera), whose depth the last give-up popup sets the damage camera under.
            EngineLoop.RegisterPrefab(typeof(BattleSceneUI), c =>
            {
                UICamera ui = ((BattleSceneUI)c).uiCamera;
                if (ui != null && ui.GetComponent<Camera>() == null) ui.gameObject.AddComponent<Camera>();
            });
            // The aim's circle, shown while the bow is drawn, is a sprite (UIAimZoom.aimCircleSprite).
            EngineLoop.RegisterPrefab(typeof(BattleSceneUI), c =>
            {
                var ui = (BattleSceneUI)c;
                foreach (UIAimZoom aim in new[] { ui.AimZoom, ui.BowAim, ui.CrossBowAim })
                    if (aim != null && aim.aimCircle != null && aim.aimCircle.GetComponent<UISprite>() == null) aim.aimCircle.AddComponent<UISprite>();
            });
            // The boss's breakable parts' icons on the battle UI (one for each part l_Monster may mark in use).
            EngineLoop.RegisterPrefab(typeof(BattlePartBreakGroup), c =>
            {
                if (((BattlePartBreakGroup)c).partsList.Count == 0) RaidParts.StructList(c, "partsList", 5);
            });
            // The raid's won tab: the gold and experience buffs' lines (AniMessageLabel).
            EngineLoop.RegisterPrefab(typeof(WinResultInfoTabForRaid), c =>
            {
                var tab = (WinResultInfoTabForRaid)c;
                if (tab.GoldBuff == null || tab.GoldBuff.ParentsObj == null) RaidParts.Struct(c, "GoldBuff");
                if (tab.ExpBuff == null || tab.ExpBuff.ParentsObj == null) RaidParts.Struct(c, "ExpBuff");
            });
        }
    }
}
