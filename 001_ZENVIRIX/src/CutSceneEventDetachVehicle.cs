/*
 * Finds the character whose skeletal model is this GameObject and unlinks it from its saddle. The
 * search goes local player, then allies, then human enemies; the first match wins, and with no
 * match nothing happens.
 */
using UnityEngine;

public class CutSceneEventDetachVehicle : MonoBehaviour
{	
	public void DetachVehicle()
	{
		TheBasePlayer owner = null;
		if(Singleton<PlayerManager>.Instance.MyPlayerCharacter.Character.MySkeletalModel.SkeletalGameObject == gameObject)
		{
			owner = Singleton<PlayerManager>.Instance.MyPlayerCharacter;
		}
		if(owner == null)
		{
			owner = Singleton<PlayerManager>.Instance.GetAllyList().Find(
				(x) =>
				{
					return x.theCharacter.MySkeletalModel.SkeletalGameObject == gameObject;
				}
				);
		}
		if(owner == null)
		{
			var EnemyList = Singleton<PlayerManager>.Instance.GetEnemyList();
			foreach(var enemy in EnemyList)
			{
				// Enemies of other types are skipped, since only TheHumanEnemy is checked here.
				TheHumanEnemy humanEnemy = enemy as TheHumanEnemy;
				if(humanEnemy != null && humanEnemy.MyCharacter.MySkeletalModel.SkeletalGameObject == gameObject)
				{
					owner = enemy;
					break;
				}
			}
		}

		if(owner != null)
		{
			owner.UnLinkPlayerOnSaddle();
		}
	}
}
