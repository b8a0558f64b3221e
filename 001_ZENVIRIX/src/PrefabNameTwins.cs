// Forms and popups are loaded from the prefab that their EFormType / EPopUpType value names.
// These values name a prefab whose script is a class under another name, the one whose Type
// returns that value; each class here is that script under the prefab's name.

/// <summary>Script of the prefab EFormType.LobbyMainForm2: LobbyMainForm.</summary>
public class LobbyMainForm2 : LobbyMainForm { }

/// <summary>Script of the prefab EFormType.WorldRaidReadyForm2: WorldRaidReadyForm.</summary>
public class WorldRaidReadyForm2 : WorldRaidReadyForm { }

/// <summary>Script of the prefab EFormType.ShopForm: ShopForm2.</summary>
public class ShopForm : ShopForm2 { }

/// <summary>Script of the prefab EFormType.PVPBattleReadyForm3: PVPBattleReadyForm.</summary>
public class PVPBattleReadyForm3 : PVPBattleReadyForm { }

/// <summary>Script of the prefab EFormType.SurvivalAdventureForm: AdventureForm.</summary>
public class SurvivalAdventureForm : AdventureForm { }

/// <summary>Script of the prefab EFormType.SurvivalInventoryForm: InventoryForm.</summary>
public class SurvivalInventoryForm : InventoryForm { }

/// <summary>Script of the prefab EFormType.SurvivalSkillForm: SkillStatForm.</summary>
public class SurvivalSkillForm : SkillStatForm { }

/// <summary>Script of the prefab EFormType.SurvivalRankingForm: RankingForm.</summary>
public class SurvivalRankingForm : RankingForm { }

/// <summary>Script of the prefab EFormType.CharDetailSKillInfo: CharDetailSkillInfo.</summary>
public class CharDetailSKillInfo : CharDetailSkillInfo { }

/// <summary>Script of the prefab EPopUpType.PostSendBox: PostSendPopUp.</summary>
public class PostSendBox : PostSendPopUp { }

/// <summary>Script of the prefab EPopUpType.PostReceiveBox: PostReceivePopUp.</summary>
public class PostReceiveBox : PostReceivePopUp { }

/// <summary>Script of the prefab EPopUpType.EventModulepopup: EventModulePopup.</summary>
public class EventModulepopup : EventModulePopup { }

/// <summary>Script of the prefab EPopUpType.HotTimepopup: HotTimePopup.</summary>
public class HotTimepopup : HotTimePopup { }

/// <summary>Script of the prefab EPopUpType.BattleGiveUpPopup: BattleGiveUpPopUp.</summary>
public class BattleGiveUpPopup : BattleGiveUpPopUp { }

/// <summary>Script of the prefab EPopUpType.BattleRevivalPopup: BattleRevivalPopUp.</summary>
public class BattleRevivalPopup : BattleRevivalPopUp { }

/// <summary>Script of the prefab EPopUpType.ArenaChestOpenPopupAds: ArenaChestOpenPopup, with the ad button.</summary>
public class ArenaChestOpenPopupAds : ArenaChestOpenPopup
{
	public override EPopUpType Type { get { return EPopUpType.ArenaChestOpenPopupAds; } }
}
