/*
 * Singleton that spawns and reuses pooled special-option effects, keyed by effect name, player and
 * special option, and counts how many holders each active instance has. PlayEffect places an
 * effect under a given root at a given transform's position, and PlayHudEffect places it under the
 * damage UI effect root. Each of them first adds a holder to a matching active instance, then
 * tries to reuse a matching instance, and only then spawns a new one from the battle asset bundle.
 * StopEffect removes holders and hides instances whose count reaches zero. The preload methods
 * spawn and at once despawn prefabs, so later spawns find them already loaded.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpOptEffectUtility : Singleton<SpOptEffectUtility>
{
	private List<SpOptEffectItem> CreatedEffects = new List<SpOptEffectItem>();

	/// <summary>
	/// Hidden instances stay in the list to be reused; the list only shrinks through ClearEffect.
	/// </summary>
	public void PlayEffect(string effectName, int specialoptionID, long playerID,
		Transform rootTr, Transform setTransform, long skillInstanceID)
	{
		try
		{
			if (effectName == string.Empty)
				return;

			// The same effect, already active for this player, option and skill instance, only gains
			// one more holder; StopEffect must be called once per holder before it hides.
			if (CreatedEffects.Find(x => x.EffectName == effectName && x.PlayerID == playerID &&
				x.SpecialOptionID == specialoptionID &&
				x.Effect.activeSelf == true &&
				x.SkillInstancedID == skillInstanceID) != null)
			{
				CreatedEffects.Find(x => x.EffectName == effectName && x.PlayerID == playerID &&
					x.SpecialOptionID == specialoptionID &&
					x.Effect.activeSelf == true &&
					x.SkillInstancedID == skillInstanceID).DeleteCount++;
				return;
			}

			// Candidates ignore the skill instance id, so an instance with the same effect, player
			// and option can be taken over by another skill instance.
			List<SpOptEffectItem> findList =
				CreatedEffects.FindAll(x => x.EffectName == effectName &&
					x.PlayerID == playerID &&
					x.SpecialOptionID == specialoptionID);

			if (findList != null)
			{
				for (int i = 0; i < findList.Count; i++)
				{
					// A hidden instance is reset and reparented with its local values kept, then
					// moved to the target's world position. Toggling it off and on, then calling
					// PlayEffect, replays its particles.
					if (!findList[i].Effect.activeSelf)
					{
						findList[i].Effect.transform.localPosition = Vector3.zero;
						findList[i].Effect.transform.localScale = Vector3.one;
						findList[i].Effect.transform.SetParent(rootTr, false);
						findList[i].Effect.transform.position = setTransform.position;
						findList[i].Effect.SetActive(false);
						findList[i].Effect.SetActive(true);
						findList[i].SpecialOptionID = specialoptionID;
						findList[i].SkillInstancedID = skillInstanceID;
						findList[i].PlayerID = playerID;
						// A reused instance starts again with a single holder.
						findList[i].DeleteCount = 1;
						findList[i].PlayEffect();

						return;
					}
					else if (findList[i].Effect.activeSelf && findList[i].isLoopEffect == true)
					{
						findList[i].Effect.transform.localPosition = Vector3.zero;
						findList[i].Effect.transform.localScale = Vector3.one;
						findList[i].Effect.transform.SetParent(rootTr, false);
						findList[i].Effect.transform.position = setTransform.position;
						findList[i].SpecialOptionID = specialoptionID;
						findList[i].SkillInstancedID = skillInstanceID;
						findList[i].PlayerID = playerID;
						findList[i].DeleteCount++;

						return;
					}
				}
			}

			// Nothing reusable was found, so a new instance is spawned from the pool; a null spawn
			// ends the call quietly.
			Transform effect = Pools.Spawn(effectName, "scenebattle.assetbundle");
			GameObject effectObj = effect != null ? effect.gameObject : null;
			if (effectObj == null)
				return;

			Transform effectTr = effectObj.transform;
			effectTr.localPosition = Vector3.zero;
			effectTr.localRotation = Quaternion.identity;
			effectTr.localScale = Vector3.one;
			effectTr.SetParent(rootTr, false);
			effectTr.position = setTransform.position;
			effectObj.SetActive(false);
			effectObj.SetActive(true);

			// Prefabs without the component get one added here.
			SpOptEffectItem newItem = effectObj.GetComponent<SpOptEffectItem>();
			if (newItem == null)
			{
				newItem = effectObj.AddComponent<SpOptEffectItem>();
			}
			newItem.SpecialOptionID = specialoptionID;
			newItem.PlayerID = playerID;
			newItem.EffectName = effectName;
			newItem.Effect = effectObj;
			newItem.SkillInstancedID = skillInstanceID;
			newItem.DeleteCount = 1;

			CreatedEffects.Add(newItem);

			newItem.PlayEffect();
			// The handler is attached after PlayEffect, which works because playback only begins
			// on a later frame. Hiding the effect on finish makes the instance reusable by a later
			// call.
			newItem.OnFinished += (SpOptEffectItem obj) =>
			{
				if (obj != null)
					obj.Effect.SetActive(false);
			};
		}
		catch (UnityException e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Spawning and despawning at once loads the prefab into the pool without showing it. Failures
	/// are only logged.
	/// </summary>
	public static void PreloadEffect(string effectName)
	{
		if (effectName.IsNullOrEmpty())
			return;

		try
		{
			Transform _prefab = Pools.Spawn(effectName, "scenebattle.assetbundle");
			Pools.Despawn(_prefab);
		}
		catch (System.Exception e)
		{
			BattleLog.LogError("Failed to preload effect\n" + e.Message + "\n fxName = " + effectName);
		}
	}

	/// <summary>
	/// The despawn runs in the completion callback, and only if the async spawn returned an object.
	/// </summary>
	public static void PreloadEffectAsync(string effectName)
	{
		if (effectName.IsNullOrEmpty())
			return;

		try
		{
			Pools.SpawnAsync(effectName, "scenebattle.assetbundle", prefabRootTr =>
			{
				if (prefabRootTr != null)
					Pools.Despawn(prefabRootTr);
			});
		}
		catch (System.Exception e)
		{
			BattleLog.LogError("Failed to preload effect\n" + e.Message + "\n fxName = " + effectName);
		}
	}

	/// <summary>
	/// For each special option in the current room that has an effect trigger, requests preloads of
	/// all the trigger's own and enemy HUD and 3D effects. Empty names are skipped inside
	/// PreloadEffectAsync. It yields one frame after each trigger to spread the requests out;
	/// options or triggers that are missing are skipped without yielding.
	/// </summary>
	public IEnumerator SpecialoptionPreLoad()
	{
		for (int i = 0; i < Cache.Room.BattlePlayerSpecialOptionList.Count; i++)
		{
			l_SpecialOption option = l_SpecialOption.List.Find(x => x.Id == Cache.Room.BattlePlayerSpecialOptionList[i].SpecialID);
			if (option == null)
				continue;

			if (option.EffectTriggerId != 0)
			{
				l_EffectTrigger trigger = l_EffectTrigger.List.Find(x => x.Id == option.EffectTriggerId);
				if (trigger == null)
					continue;

				PreloadEffectAsync(trigger.ShotHUD);
				PreloadEffectAsync(trigger.Shot3D);
				PreloadEffectAsync(trigger.HitHud);
				PreloadEffectAsync(trigger.Hit3D);
				PreloadEffectAsync(trigger.MissHud);
				PreloadEffectAsync(trigger.Miss3D);
				PreloadEffectAsync(trigger.UseSkillHUD);
				PreloadEffectAsync(trigger.UseSkill3D);
				PreloadEffectAsync(trigger.UseItemHUD);
				PreloadEffectAsync(trigger.UseItem3D);
				PreloadEffectAsync(trigger.PullingEndHUD);
				PreloadEffectAsync(trigger.PullingEnd3D);
				PreloadEffectAsync(trigger.EnemyShotHUD);
				PreloadEffectAsync(trigger.EnemyShot3D);
				PreloadEffectAsync(trigger.EnemyHitHud);
				PreloadEffectAsync(trigger.EnemyHit3D);
				PreloadEffectAsync(trigger.EnemyMissHud);
				PreloadEffectAsync(trigger.EnemyMiss3D);
				PreloadEffectAsync(trigger.EnemyUseSkillHUD);
				PreloadEffectAsync(trigger.EnemyUseSkill3D);
				PreloadEffectAsync(trigger.EnemyUseItemHUD);
				PreloadEffectAsync(trigger.EnemyUseItem3D);
				PreloadEffectAsync(trigger.EnemyPullingEndHUD);
				PreloadEffectAsync(trigger.EnemyPullingEnd3D);

				yield return null;
			}
		}

		yield return null;
	}

	/// <summary>
	/// Follows the same steps as PlayEffect, but new instances go under the damage UI effect root
	/// and stay at local position zero instead of following a world transform.
	/// </summary>
	public void PlayHudEffect(string effectName, int specialoptionID, long playerID, long skillInstanceID)
	{
		try
		{
			if (effectName == string.Empty)
				return;

			if (CreatedEffects.Find(x => x.EffectName == effectName && x.PlayerID == playerID &&
				x.SpecialOptionID == specialoptionID &&
				x.Effect.activeSelf == true &&
				x.SkillInstancedID == skillInstanceID) != null)
			{
				CreatedEffects.Find(x => x.EffectName == effectName && x.PlayerID == playerID &&
					x.SpecialOptionID == specialoptionID &&
					x.Effect.activeSelf == true &&
					x.SkillInstancedID == skillInstanceID).DeleteCount++;
				return;
			}

			// Only hidden instances are candidates here, so an active instance under another skill
			// instance id leads to a new spawn.
			List<SpOptEffectItem> findList =
				CreatedEffects.FindAll(x => x.EffectName == effectName &&
					x.PlayerID == playerID &&
					x.SpecialOptionID == specialoptionID && x.Effect.activeSelf == false);

			if (findList != null)
			{
				for (int i = 0; i < findList.Count; i++)
				{
					if (!findList[i].Effect.activeSelf)
					{
						// A reused HUD instance keeps its current parent; only its local position
						// and scale are reset.
						findList[i].Effect.transform.localPosition = Vector3.zero;
						findList[i].Effect.transform.localScale = Vector3.one;
						findList[i].Effect.SetActive(false);
						findList[i].Effect.SetActive(true);
						findList[i].SpecialOptionID = specialoptionID;
						findList[i].SkillInstancedID = skillInstanceID;
						findList[i].PlayerID = playerID;
						findList[i].DeleteCount = 1;
						findList[i].PlayEffect();

						return;
					}
					else if (findList[i].Effect.activeSelf && findList[i].isLoopEffect == true)
					{
						findList[i].Effect.transform.localPosition = Vector3.zero;
						findList[i].Effect.transform.localScale = Vector3.one;
						findList[i].SpecialOptionID = specialoptionID;
						findList[i].SkillInstancedID = skillInstanceID;
						findList[i].PlayerID = playerID;
						findList[i].DeleteCount++;

						return;
					}
				}
			}

			Transform effect = Pools.Spawn(effectName, "scenebattle.assetbundle");
			GameObject effectObj = effect != null ? effect.gameObject : null;
			if (effectObj == null)
				return;

			Transform effectTr = effectObj.transform;
			effectTr.localPosition = Vector3.zero;
			effectTr.localRotation = Quaternion.identity;
			effectTr.localScale = Vector3.one;
			effectTr.SetParent(UnitySingleton<DamageUIRoot>.Instance.EffectTrans, false);
			effectObj.SetActive(false);
			effectObj.SetActive(true);

			SpOptEffectItem newItem = effectObj.GetComponent<SpOptEffectItem>();
			if (newItem == null)
			{
				newItem = effectObj.AddComponent<SpOptEffectItem>();
			}
			newItem.SpecialOptionID = specialoptionID;
			newItem.PlayerID = playerID;
			newItem.EffectName = effectName;
			newItem.Effect = effectObj;
			newItem.SkillInstancedID = skillInstanceID;
			newItem.DeleteCount = 1;

			CreatedEffects.Add(newItem);

			newItem.PlayEffect();
			newItem.OnFinished += (SpOptEffectItem obj) =>
			{
				if (obj != null)
					obj.Effect.SetActive(false);
			};
		}
		catch (UnityException e)
		{
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Removes one holder from every active instance of this option and player, across all effect
	/// names and skill instance ids. An instance hides when its count reaches zero: a count of 2
	/// drops to 1 and the effect stays visible, and the next call hides it.
	/// </summary>
	public void StopEffect(int specialoptionID, long playerID)
	{
		List<SpOptEffectItem> findList = CreatedEffects.FindAll(x =>
			x.SpecialOptionID == specialoptionID &&
			x.PlayerID == playerID && x.Effect.activeSelf == true);
		for (int i = 0; i < findList.Count; i++)
		{
			findList[i].DeleteCount--;
			if (findList[i].DeleteCount <= 0)
			{
				findList[i].Effect.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Forgets all tracked instances without hiding or despawning them, so later play calls spawn
	/// new ones from the pool.
	/// </summary>
	public void ClearEffect()
	{
		CreatedEffects.Clear();
	}
}
