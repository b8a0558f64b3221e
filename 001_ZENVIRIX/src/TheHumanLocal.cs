/*
 * Drives the local player's full character model in battle, as distinct from the first-person HUD.
 * The constructor makes the character both Creature and Transform, sets HP, idle play, an arrow
 * installer for bow weapons and the Ally layer. The lifecycle overrides then switch the run
 * effect, arrows, saddle animation and bottom layer around the start and end cut scenes.
 */
using UnityEngine;

/// <summary>
/// Handle player character which is doing motion with movement
/// </summary>
[System.Serializable]
public class TheHumanLocal : TheBasePlayer
{
    public TheCharacter Character;
	/// <summary>
	/// Stays null for weapons other than the three bow categories; the cut-scene handlers check for
	/// that.
	/// </summary>
	ArrowInstaller arrowInstaller;

    /// <summary>
    /// Computed once in the constructor and applied to Character in OnBattleEntry.
    /// </summary>
    AnimationWeaponType weaponType;

    /// <summary>
    /// Initializes a new instance of the <see cref="TheHumanLocal"/> class.
    /// </summary>
    /// <param name="character">Character.</param>
    /// <param name="battlePlayer">Player Info</param>
	public TheHumanLocal(TheCharacter character, c_BattlePlayer battlePlayer)
	{
		PLAYERID = battlePlayer.playerId;

		Creature = character;
        Character = character;
        Character.EnableRunEffect(true);

		Transform = character.transform;
		Type = PlayerType.PLAYER;

		InitHP(battlePlayer.Ability.CalcHealth, battlePlayer.Ability.CalcShield);

        weaponType = battlePlayer.Weapon.weaponCategory.ToAnimationWeaponType (); 

		GameObjectAllocator.InitializeTransform(Transform);

		Creature.UseRandomIdlePlay ();

		switch (battlePlayer.Weapon.weaponCategory) {
		case ItemSubCategory.ShortBow:
		case ItemSubCategory.CompositeBow:
		case ItemSubCategory.LongBow:
			arrowInstaller = ArrowUtil.InitNonHudArrowInstaller(
				PLAYERID, 
				Character, 
                Cache.Me.SelectedPlayer.BodyType, 
				battlePlayer.Weapon.weaponCategory);

			break;
		default:
			break;
		}

        // Sets the layer on the whole hierarchy under the creature.
        CommonUtility.ChangeLayersRecursively(Creature.transform, Layers.Ally);
	}

	public override void Update()
	{
    }

    
    public override void OnBattleEntry()
    {
        base.OnBattleEntry();
        Character.SetWeaponType(weaponType);
    }

	public override void OnBattleStart()
	{
		base.OnBattleStart();
	}

	public override void OnBattleEnd()
	{
        Character.EnableRunEffect(false);
	}

	/// <summary>
	/// Arrows are shown while the start cut scene plays and hidden again when it ends.
	/// </summary>
	public override void OnBattleStartCutSceneStart()
	{
		if (null != arrowInstaller) {
			arrowInstaller.ShowAllArrows (true);
		}

		Creature.ResetVehicleTransform ();
		Creature.EnableBottomLayer (false);
	}

	public override void OnBattleStartCutSceneEnd()
	{
		Creature.TriggerPlayBattle ();

		if (null != arrowInstaller) {
			arrowInstaller.ShowAllArrows (false);
		}

		Creature.EnableSaddleAnimation (true);
		Creature.EnableBottomLayer (true);
	}

	public override void OnBattleEndCutSceneStart()
	{
		Creature.TriggerStopBattle ();

		Creature.EnableSaddleAnimation (false);
	}

    public override void UnLinkPlayerOnSaddle()
    {
        Character.UnLinkPlayerOnSaddle((Character).gameObject.transform);
    }
}
