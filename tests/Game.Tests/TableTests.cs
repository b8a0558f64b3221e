using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace Game.Tests
{
    public class TableTests
    {
        static string TablesFolder()
        {
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
            {
                string tables = Path.Combine(d.FullName, "001_ZENVIRIX", "Tables");
                if (Directory.Exists(tables)) return tables;
            }
            throw new DirectoryNotFoundException("001_ZENVIRIX/Tables");
        }

        static string Verify()
        {
            string result = "not run";
            l_TableLoader.DoVerify(r => result = r, true);
            return result;
        }

        // Every shipped table loads through its l_TableLoaderHelper.LoadFromCSV_ method (as the loader
        // finds them by name), which registers the table's verifySecure; the verifiers that battle entry runs
        // (l_TableLoader.DoVerify) then all agree with the checksums taken while loading.
        [Fact]
        public void ShippedTablesLoadAndPassTheLoadersVerify()
        {
            var saved = new List<Func<bool>>(l_TableLoader.TableVerifiers);
            l_TableLoader.TableVerifiers.Clear();
            try
            {
                int loaded = 0;
                foreach (string csv in Directory.GetFiles(TablesFolder(), "*.csv").OrderBy(f => f))
                {
                    MethodInfo load = typeof(l_TableLoaderHelper).GetMethod("LoadFromCSV_" + Path.GetFileNameWithoutExtension(csv));
                    if (load == null) continue;
                    load.Invoke(null, new object[] { File.ReadAllText(csv) });
                    loaded++;
                }
                Assert.True(loaded > 300, loaded + " tables loaded");
                Assert.Equal(loaded, l_TableLoader.TableVerifiers.Count);
                Assert.Null(Verify());
            }
            finally
            {
                l_TableLoader.TableVerifiers.Clear();
                l_TableLoader.TableVerifiers.AddRange(saved);
            }
        }

        // A loaded value changed afterwards (a weapon's fire interval) breaks its table's checksum, and
        // DoVerify names the failing verifier; putting the value back makes the table whole again.
        [Fact]
        public void ChangedWeaponValueFailsTheLoadersVerify()
        {
            var saved = new List<Func<bool>>(l_TableLoader.TableVerifiers);
            l_TableLoader.TableVerifiers.Clear();
            try
            {
                l_TableLoaderHelper.LoadFromCSV_l_SystemVariable(File.ReadAllText(Path.Combine(TablesFolder(), "l_SystemVariable.csv")));
                l_TableLoaderHelper.LoadFromCSV_l_Weapon(File.ReadAllText(Path.Combine(TablesFolder(), "l_Weapon.csv")));
                Assert.True(l_Weapon.verifySecure());
                Assert.Null(Verify());

                l_Weapon weapon = l_Weapon.List[0];
                int rapid = weapon.RapidTime;
                weapon.RapidTime = rapid / 2;
                Assert.False(l_Weapon.verifySecure());
                Assert.Equal("tb1", Verify());

                weapon.RapidTime = rapid;
                Assert.Null(Verify());
            }
            finally
            {
                l_TableLoader.TableVerifiers.Clear();
                l_TableLoader.TableVerifiers.AddRange(saved);
            }
        }

        class Guarded { public string Title; public int Count; }

        // The memory check's hash (MonoHashFormatter, as cflSecureMem.MonoVerify takes it) of an object whose
        // string field is unset leaves that field out and still follows the others.
        [Fact]
        public void MemoryHashSkipsAnUnsetStringField()
        {
            uint hash = ZENVIRIX.MonoHashFormatter.Instance.DoHash(new Guarded { Title = null, Count = 3 });
            Assert.NotEqual(hash, ZENVIRIX.MonoHashFormatter.Instance.DoHash(new Guarded { Count = 4 }));
        }

        // The AI and bot tables fold every loaded row into their checksum, so an untouched two-row table
        // verifies, and a later header-only load verifies too.
        [Fact]
        public void TwoRowAiAndBotTablesPassTheirVerify()
        {
            // Each cell of a row sets its own bit, so no row folds to zero.
            string Csv(string header, int rows) => header + "\n" + string.Join("\n", Enumerable.Range(1, rows)
                .Select(r => string.Join(",", header.Split(',').Select((_, i) => (r << (i % 30)).ToString()))));
            var tables = new (string header, Action<string> load, Func<bool> verify)[]
            {
                ("hexId,ver,weapon,arena,subid,total,charHead,charBody,horseHead,horseBody,pvpWeak", l_AiAccuracy.LoadFromCSV, l_AiAccuracy.verifySecure),
                ("hexId,ver,purpose,arena,level,maxAimStay_min,maxAimStay_max,delayBeforePull_min,delayBeforePull_max,delayFanning_min,delayFanning_max,panicDelayByCancel_min,panicDelayByCancel_max,panicDelayByGroggy_min,panicDelayByGroggy_max,delayByHitWhenPull_min,delayByHitWhenPull_max,delayByGroggyWhenPull_min,delayByGroggyWhenPull_max,delayByCrazyWhenPull_min,delayByCrazyWhenPull_max,goodJudgeWhenDefeatSkill,goodJudgeForSavingSkill,goodJudgeForHitPoint,smartShotWhenPeerLittleBit,itemProbThinkTimelyUsing,itemProbUseTimely,itemIntervalThink_min,itemIntervalThink_max,itemIntervalAfterUse_min,itemIntervalAfterUse_max,plusSaveSkillInAimDebuff,probPullWithShortPower,minPowerWhenShortPower,hitPenalty_whenUnstableAim,hitPenalty_whenOverAim,hitPenalty_defeatNearShot,hitPenalty_inHorseCrazy,hitPenalty_inRumble,hitPenalty_inSpecialArrow,hitPenalty_inBoost,hitBonus_inSlow,downPoint_whenMissByBuff,whenDecoy_missButClone,handyBot_Penalty,fairBot_Advantage", l_AiControl.LoadFromCSV, l_AiControl.verifySecure),
                ("Bid,Name,BodyTypeName,Head,Chest,Arms,Boots,Bow,Vehicle,MinTime,MaxTime,HuHead,HuBody,HuHeart,HrHead,HrBody,Miss,CostumeFace,CostumeHelmet,CostumeChest,CostumeArms,CostumeWeapon,CostumeVehicle,CostumeSaddle,CostumeFlag,CostumeHat,CostumeEpaulet,CostumeBoots", l_BotAbility.LoadFromCSV, l_BotAbility.verifySecure),
                ("Id,Type,BotAIScriptName", l_BotAiScript.LoadFromCSV, l_BotAiScript.verifySecure),
                ("Id,Level,BotWeaponId,BotArmorId", l_BotBaseEquipItem.LoadFromCSV, l_BotBaseEquipItem.verifySecure),
                ("Id,Enchant,ShortBowId,CompositeBowId,LongBowId,CrossbowId,RepeatCrossbowId,HandCrossbowId", l_BotWeapon.LoadFromCSV, l_BotWeapon.verifySecure),
                ("GuildBuffFunction,GuildBuffFunctionName,Desc", l_GuildBuffFunction.LoadFromCSV, l_GuildBuffFunction.verifySecure),
                ("Id,Enchant,HelmetId,ChestId,VambraceId,BootsId", l_BotArmor.LoadFromCSV, l_BotArmor.verifySecure),
                ("ArenaRank,WinChance1,WinChance2,WinChance3,WinChance4,WinChance5,WinChance6,WinChance7,WinChance8,WinChance9,WinChance10,LoseChance", l_BotChance.LoadFromCSV, l_BotChance.verifySecure),
                ("Id,Name,WinMsg,NationalId,BodyType,Level,AranaRank", l_BotProfileKr.LoadFromCSV, l_BotProfileKr.verifySecure),
            };
            foreach (var t in tables)
            {
                t.load(Csv(t.header, 2));
                Assert.True(t.verify(), t.header + " (two rows)");
                t.load(Csv(t.header, 0));
                Assert.True(t.verify(), t.header + " (header only)");
            }
        }
    }
}
