// The scenes of the game as the engine would load them: each scene name and the root objects it holds.
using System;
using UnityEngine;

namespace Player
{
    public static class Scenes
    {
        // Prefabs whose script is a class under another name: the one whose Type names the prefab.
        static readonly (string prefab, Type script)[] prefabs =
        {
            ("LobbyMainForm2", typeof(LobbyMainForm)), ("WorldRaidReadyForm2", typeof(WorldRaidReadyForm)),
            ("ShopForm", typeof(ShopForm2)), ("PVPBattleReadyForm3", typeof(PVPBattleReadyForm)),
            ("SurvivalAdventureForm", typeof(AdventureForm)), ("SurvivalInventoryForm", typeof(InventoryForm)),
            ("SurvivalSkillForm", typeof(SkillStatForm)), ("SurvivalRankingForm", typeof(RankingForm)),
            ("CharDetailSKillInfo", typeof(CharDetailSkillInfo)), ("PostSendBox", typeof(PostSendPopUp)),
            ("PostReceiveBox", typeof(PostReceivePopUp)), ("EventModulepopup", typeof(EventModulePopup)),
            ("HotTimepopup", typeof(HotTimePopup)), ("BattleGiveUpPopup", typeof(BattleGiveUpPopUp)),
            ("BattleRevivalPopup", typeof(BattleRevivalPopUp)), ("ArenaChestOpenPopupAds", typeof(ArenaChestOpenPopup)),
        };

        public static void Register()
        {
            foreach (var p in prefabs) EngineLoop.RegisterPrefab(p.prefab, p.script);
            EngineLoop.RegisterScene("Main", () => Root("GameManager", typeof(GameManager)));
            EngineLoop.RegisterScene("CI", () => { Root("SceneManager", typeof(CISceneManager)); UiRoot("RootUI", typeof(LobbySceneUI)); });
            EngineLoop.RegisterScene("LoginNetTest", () => { Root("SceneManager", typeof(NetConnectSceneManager)); UiRoot("RootUI", typeof(LobbySceneUI)); });
            EngineLoop.RegisterScene("LobbyNew", () => { Root("SceneManager", typeof(MainSceneManager)); UiRoot("RootUI", typeof(LobbySceneUI)); });
            EngineLoop.RegisterScene("Pvp", () => { Root("SceneManager", typeof(PvpSceneManager)); UiRoot("BattleRootUI", typeof(BattleSceneUI)); });
            EngineLoop.RegisterScene("Pve", () => { Root("SceneManager", typeof(PveSceneManager)); UiRoot("BattleRootUI", typeof(BattleSceneUI)); });
            EngineLoop.RegisterScene("Survival", () => { Root("SceneManager", typeof(SurvivalSceneManager)); UiRoot("SurvivalBattleRootUI", typeof(SurvivalSceneUI)); });
        }

        static GameObject Root(string name, Type type)
        {
            return Root(EngineLoop.Placeholder(name, type), name);
        }

        static GameObject Root(GameObject asset, string name)
        {
            GameObject go = UnityEngine.Object.Instantiate(asset);
            go.name = name;
            return go;
        }

        // A UI root: its popups are the Resources prefabs named after each EPopUpType, as the scene lists them.
        static void UiRoot(string name, Type type)
        {
            GameObject asset = EngineLoop.Placeholder(name, type);
            string[] paths = new string[(int)EPopUpType.MAX];
            for (int i = 0; i < paths.Length; i++)
                if (Enum.IsDefined(typeof(EPopUpType), i)) paths[i] = "Prefab/UI/" + (EPopUpType)i;
            asset.GetComponent<BaseFormScene>().popupPrefabPaths = paths;
            Root(asset, name);
        }
    }
}
