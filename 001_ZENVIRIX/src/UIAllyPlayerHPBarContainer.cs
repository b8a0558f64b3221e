/*
 * Manages up to three ally HP bars, each built into the first empty AllyPlayer0N slot and looked
 * up by player id. Battle events are forwarded to the matching bar and dropped for unknown ids.
 * UpdateRanking refreshes each bar's rank and damage meter, then slides each slot to the position
 * for its damage rank, skipping the local player's rank. Init must run before AddPlayer, because
 * it fills the slot array.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIAllyPlayerHPBarContainer : MonoBehaviour
{
	private Transform cacheTrans;
	
	private const int c_nMaxPlayer = 3;
	
	#region public variables
	/// <summary>
	/// Slot positions in order of ally rank, with the local player left out; getTargetPos indexes
	/// this array.
	/// </summary>
	[SerializeField] private Transform[] allyPlayerPos = null;
	
	public Dictionary<long, UIHPBar> mAllyPlayerHpBar = new Dictionary<long, UIHPBar>();
	#endregion public variables	

	/// <summary>
	/// The slot object for each id, which UpdateRanking moves.
	/// </summary>
	private Dictionary<long, GameObject> mAllyPlayerObj = new Dictionary<long, GameObject>();
	
	private GameObject[] allyPlayerObject = new GameObject[3];
	
	private BattleSceneUI ui;

	#region common.Unity
	
	public void Init()
	{
		cacheTrans = transform;
		
		for (int i = 0; i < allyPlayerObject.Length; i++)
		{
			// Example: i = 0 looks up the child "AllyPlayer01".
			allyPlayerObject[i] = cacheTrans.FindChild(string.Format("AllyPlayer0{0}", (i + 1))).gameObject;
		}
	}
	
	#endregion	
	
	public void AddPlayer(long id, c_BattlePlayer battlePlayer)
	{
		GameObject allyPlayerObj = null;
		for (int i = 0; i < allyPlayerObject.Length; i++)
		{
			// A slot with no children is free; the bar created under it marks it as taken.
			if (allyPlayerObject[i].transform.childCount < 1)
			{
				allyPlayerObj = allyPlayerObject[i];
				break;
			}
		}

		// With no free slot, or an id already added, nothing is created.
		if (allyPlayerObj == null) return;
		if (mAllyPlayerHpBar.ContainsKey(id)) return;

		UIAllyPlayerHPBar hpbar;
		// A LeftHandMode of 1 chooses the left-handed layout prefab.
		if (Singleton<OptionInfo>.I.LeftHandMode != 1)
		{
			hpbar = BattleUIManager.CreateComponent<UIAllyPlayerHPBar>("Battle_RaidPlayer2", allyPlayerObj.transform);
		}
		else
		{
			hpbar = BattleUIManager.CreateComponent<UIAllyPlayerHPBar>("Battle_RaidPlayer2_Left", allyPlayerObj.transform);
		}
        
		hpbar.Init();
	
		mAllyPlayerHpBar.Add(id, hpbar);
		mAllyPlayerObj.Add(id, allyPlayerObj);
		
		hpbar.UpdateData(battlePlayer);
	}

	public void OnHitted(long id, c_BattleFiredSkill firedSkill)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;
		
		// RTT로 인해 뒤집어지는 상황을 대비
		c_BattlePlayerStatus status = Cache.Room.BattlePlayerStatusList.Find(x => x.playerId == id);
		// The bar syncs only when the stored status equals the skill's result values; a shield
		// break still applies when it does not.
		if (status.health == firedSkill.targetHealth && status.shield == firedSkill.targetShield)
		{
        	mAllyPlayerHpBar[id].AsyncHP(firedSkill.targetHealth, -firedSkill.healthDamage, firedSkill.targetShield, -firedSkill.shieldDamage);
		}
        if (firedSkill.isShieldBreak == true)
        {
            mAllyPlayerHpBar[id].BreakShield();
        }
	}

	public void OnEnemyHitted(long id, c_BattleFiredSkill firedSkill)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;

		mAllyPlayerHpBar[id].OnHitPoint(firedSkill.hitPoint, firedSkill.damage);
	}

	public void OnSpecialOption(long id, int targetHelath, int healthDamage, int targetShield, int shieldDamage, bool shieldBreak, c_BattleFiredSpecialOption pption, SpOptState optionState)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;

		
		// Unlike OnHitted, this syncs without checking the stored status first.
		mAllyPlayerHpBar[id].AsyncHP(targetHelath, -healthDamage, targetShield, -shieldDamage);
		mAllyPlayerHpBar[id].UpdateSpecialOptionData(pption, optionState);
				
        if (shieldBreak == true)
        {
            mAllyPlayerHpBar[id].BreakShield();
        }
	}	
	
	public bool UpdateBuffState(long id, c_BattleFiredBuff firedBuff)
	{
		// Returns false for unknown ids so the caller can route the buff elsewhere.
		if (!mAllyPlayerHpBar.ContainsKey(id)) return false;

		mAllyPlayerHpBar[id].UpdateBuffData(firedBuff);

		return true;
	}
	
	public void AsyncHP(long id, int hp, int hpDamage, int shield, int shieldDamage)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;
		
		mAllyPlayerHpBar[id].AsyncHP(hp, hpDamage, shield, shieldDamage);
	}

	public void AddHp(long id, int hp, int shield)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;
		
		mAllyPlayerHpBar[id].AddHP(hp, shield);
	}
	
	public void UpdateRanking(long totalDamage)
	{
		if (ui == null) ui = Singleton<UIManager>.Instance.GetScene<BattleSceneUI>();

		int myDamageRank = ui.GetDamageRank(Cache.Me.SelectedPlayer.PlayerId);

		foreach (long id in mAllyPlayerHpBar.Keys)
		{
			int nRank = ui.GetDamageRank(id);
			// The cast holds because AddPlayer adds only UIAllyPlayerHPBar instances.
			UIAllyPlayerHPBar hpBar = (UIAllyPlayerHPBar)mAllyPlayerHpBar[id];
			// GetDamageRank is zero-based, so the label shows nRank + 1.
			hpBar.UpdateRanking(nRank + 1);
			hpBar.UpdateDamageMeter(totalDamage, ui.GetDamageMeter(id));
			
			// No slots are reordered until some damage exists.
			if(totalDamage != 0)
			{
				OnMoveAllyPostion(myDamageRank, nRank, mAllyPlayerObj[id]);
			}
		}
	}

	public void DisconnectPlayer(long id)
	{
		if (!mAllyPlayerHpBar.ContainsKey(id)) return;
		mAllyPlayerHpBar[id].Disconnect();
	}
	
    #region 이모티콘 처리
    public void SetEmoticon(long id, int _num)
    {
        if (!mAllyPlayerHpBar.ContainsKey(id)) return;
        mAllyPlayerHpBar[id].EmoChat.SetEmoticon(_num);
    }
    public void SetMessage(long id, int _num)
    {
        if (!mAllyPlayerHpBar.ContainsKey(id)) return;
        mAllyPlayerHpBar[id].EmoChat.SetEmoticon(_num);
    }
    public void OffAllEmoticon()
    {
        foreach (UIHPBar uiPlayerHp in mAllyPlayerHpBar.Values)
        {
            uiPlayerHp.EmoChat.OffAll();
        }
    }
    #endregion
    
	
	private void OnMoveAllyPostion(int myRank, int rank, GameObject obj)
	{
		StartCoroutine(playMovePos(getTargetPos(myRank, rank), obj));
	}
	
	/// <summary>
	/// Ranks count the local player too, so allies below it shift up one. Example: myRank 1 maps
	/// ally ranks 0, 2 and 3 to positions 0, 1 and 2.
	/// </summary>
	private Vector3 getTargetPos(int myRank, int rank)
	{
		int returnvalue = rank;
		
		if (returnvalue > myRank) returnvalue--;
		
		return allyPlayerPos[returnvalue].localPosition;
	}
	
	private IEnumerator playMovePos(Vector3 targetPos, GameObject obj)
	{
		if (targetPos == obj.transform.localPosition)
		{
			yield break;
		}
		bool finish = false;
		Vector3 pos = obj.transform.localPosition;
		float differentDistance = targetPos.y - pos.y;
		while (!finish)
		{
			float curDistance = targetPos.y - pos.y;
			// The step is sized so the whole distance takes about 0.2 s. Example: 100 units at 60
			// fps moves about 8.3 units each frame.
			float moveDistance = Time.deltaTime * differentDistance / 0.2f;

			// Snaps to the target when the remaining distance is smaller than one step, or when
			// something else moved the slot farther away than at the start.
			if (System.Math.Abs(curDistance) < System.Math.Abs(moveDistance))
			{
				pos.y = targetPos.y;
				finish = true;
			}
			else if (System.Math.Abs(curDistance) > System.Math.Abs(differentDistance))
			{
				// 위치가 다시 돌아간 것이다.. 
				// 무조건 도착해야한다. 도착해.
				pos.y = targetPos.y;
				finish = true;
			}
			else
			{
				pos.y += moveDistance;

			}
			obj.transform.localPosition = pos;
		
			yield return null;
		}
		// Only y is animated; the final assignment also sets x and z to the target.
		obj.transform.localPosition = targetPos;
	}	
}
