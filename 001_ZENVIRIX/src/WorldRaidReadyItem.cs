/*
 * Fills one player card in a raid ready view with level, name, guild, attack, health and energy as
 * plain text. The level gets a prefix, so level 7 shows as "Lv.7", and sp fills the energy label.
 */
using UnityEngine;

public class WorldRaidReadyItem : MonoBehaviour
{
	[SerializeField]
	private GameObject _myFlag;

	[SerializeField]
	private UISprite _myFace;

	[SerializeField]
	private UILabel _myLevel;

	[SerializeField]
	private UILabel _myName;

	[SerializeField]
	private UILabel _myGuildName;

	[SerializeField]
	private UILabel _myAttack;

	[SerializeField]
	private UILabel _myHealth;

	[SerializeField]
	private UILabel _myEnergy;

	public void SetCharInfo(int level, string name, string guild, int Atk, int hp, int sp, BodyType typeFace)
	{
		_myLevel.text = $"Lv.{level}";
		_myName.text = name;
		_myGuildName.text = guild;
		_myAttack.text = Atk.ToString();
		_myHealth.text = hp.ToString();
		_myEnergy.text = sp.ToString();
	}
}
