/*
 * Shows rising "+amount" heal and shield numbers for both sides. Four fixed texts each show one
 * value at a time, and a new amount restarts the text. Each show is hidden again by a timer that
 * is one clip length long. A per-text count in DictRefTextShowCount means only the newest pending
 * timer hides the text. The four dot types instead draw on growing lists of pooled copies. Each
 * copy is placed under one of four parents, chosen at random so that the same parent does not come
 * up twice in a row. Start must run before SetHPUpText, and Release stops every timer and returns
 * all dot copies.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using FLRandom = Zenrobex.FLRandom;

public class HPPanel : MonoBehaviour {
	
	/// <summary>
	/// Selects what SetHPUpText shows. Me and Enemy are accepted but do nothing, and the Dot values
	/// go to pooled copies instead of the fixed texts.
	/// </summary>
	public enum HPType {
		Me = 1,
		Enemy = 2,
		MyHp = 3,
		MyShield = 4,
		EnemyHp = 5,
		EnemyShield = 6,
		MyDotHp = 7,
		MyDotShield = 8,
		EnemyDotHp = 9,
		EnemyDotShield = 10
	}

	public Text TxtMyHp;
	public Text TxtMyShield;
	public Text TxtEnemyHp;
	public Text TxtEnemyShield;
	public Text TxtMyDotHp;
	public Text TxtMyDotShield;
	public Text TxtEnemyDotHp;
	public Text TxtEnemyDotShield;
	/// <summary>
	/// Index into Randomarents of the parent used by the last dot text. It is shared by all four
	/// dot types, so a dot heal placed after a dot shield still steps away from the shield's slot.
	/// </summary>
	private int Randomseed;
	private Animation AnimMyHp;
	private Animation AnimMyDotHp;
	private Coroutine nowPlayMyHpCoroutine;
	private Coroutine nowPlayMyShieldCoroutine;
	private Coroutine nowPlayEnemyHpCoroutine;
	private Coroutine nowPlayEnemyShieldCoroutine;
	private Coroutine nowPlayMyDotHpCoroutine;
	private Coroutine nowPlayMyDotShieldCoroutine;
	private Coroutine nowPlayEnemyDotHpCoroutine;
	private Coroutine nowPlayEnemyDotShieldCoroutine;
	private float sampleAnimLength;
	private float sampleDotAnimLength;

	/// <summary>
	/// One list of copies per dot type. An inactive entry is free for reuse, and a list only grows
	/// until Release empties it.
	/// </summary>
	private List<Text> listMyDotHp = new List<Text>();
	private List<Text> listMyDotShield = new List<Text>();
	private List<Text> listEnemyDotHp = new List<Text>();
	private List<Text> listEnemyDotShield = new List<Text>();
	public Transform[] Randomarents = new Transform[4];
	/// <summary>
	/// Count of pending timers for the four fixed texts only. A text is hidden when its count drops
	/// back to 0.
	/// </summary>
	private Dictionary<Text, int> DictRefTextShowCount = new Dictionary<Text, int>(); 

	/// <summary>
	/// Caches the Animation components and clip lengths the timers wait on. It also fills the
	/// dictionary that IncRefCount updates but never adds to.
	/// </summary>
	void Start() {
		AnimMyHp = TxtMyHp.GetComponent<Animation>();
		AnimMyDotHp = TxtMyDotHp.GetComponent<Animation>();
		TxtMyHp.gameObject.SetActive(false);
		TxtMyShield.gameObject.SetActive(false);
		TxtEnemyHp.gameObject.SetActive(false);
		TxtEnemyShield.gameObject.SetActive(false);
		TxtMyDotHp.gameObject.SetActive(false);
		TxtMyDotShield.gameObject.SetActive(false);
		TxtEnemyDotHp.gameObject.SetActive(false);
		TxtEnemyDotShield.gameObject.SetActive(false);	
	
		// Only the template's name is passed to the allocator, and the template itself stays
		// hidden. The copy made here becomes the first free entry of its list.
		GameObject myDotHpObject = GameObjectAllocator.Allocate(TxtMyDotHp.gameObject.name, "scenebattle.assetbundle", gameObject);
		listMyDotHp.Add(myDotHpObject.GetComponent<Text>());
		listMyDotHp[0].gameObject.SetActive(false);
	
		GameObject myDotShieldObject = GameObjectAllocator.Allocate(TxtMyDotShield.gameObject.name, "scenebattle.assetbundle", gameObject);
		listMyDotShield.Add(myDotShieldObject.GetComponent<Text>());
		listMyDotShield[0].gameObject.SetActive(false);

		GameObject enemyDotHpObject = GameObjectAllocator.Allocate(TxtEnemyDotHp.gameObject.name, "scenebattle.assetbundle", gameObject);
		listEnemyDotHp.Add(enemyDotHpObject.GetComponent<Text>());
		listEnemyDotHp[0].gameObject.SetActive(false);

		GameObject enemyDotShieldObject = GameObjectAllocator.Allocate(TxtEnemyDotShield.gameObject.name, "scenebattle.assetbundle", gameObject);
		listEnemyDotShield.Add(enemyDotShieldObject.GetComponent<Text>());
		listEnemyDotShield[0].gameObject.SetActive(false);
		
		// One clip length times all four fixed texts, and another times all dot copies.
		sampleAnimLength = AnimMyHp.clip.length;
		sampleDotAnimLength = AnimMyDotHp.clip.length;

		// Anim 재생 추가 시에는 HPType 타입도 추가하고 IncRefCount 다른 곳에서 호출도 한번 더 하기
		DictRefTextShowCount.Add(TxtMyHp, 0);
		DictRefTextShowCount.Add(TxtMyShield, 0);
		DictRefTextShowCount.Add(TxtEnemyHp, 0);
		DictRefTextShowCount.Add(TxtEnemyShield, 0);
	}	

	/// <summary>
	/// Ends one show of a fixed text: it gives back that show's count and hides the text only if no
	/// newer show still holds one.
	/// </summary>
	IEnumerator StartTimerToEndAnimation(Text textComp) {
		yield return new WaitForSeconds(sampleAnimLength);
		DecRefCount(textComp);
		if (GetRefCount(textComp) == 0) {
			textComp.gameObject.SetActive(false);		
		}
	}

	/// <summary>
	/// Dot copies are not counted. Each timer hides its own copy, which makes that copy free in its
	/// list again.
	/// </summary>
	IEnumerator StartDotTimerToEndAnimation(Text textComp) {
		yield return new WaitForSeconds(sampleDotAnimLength);
		textComp.gameObject.SetActive(false);
	}

	public void SetHPUpText(HPType type, int amount) {
		switch (type) {
		case HPType.Me:
			break;
		case HPType.Enemy:
			break;
		case HPType.EnemyHp:
			// Deactivating and then reactivating restarts the object even if it is already
			// showing, so whatever runs on enable starts over with the new amount.
			TxtEnemyHp.text = string.Format("+{0}", amount);
			TxtEnemyHp.gameObject.SetActive(false);
			TxtEnemyHp.gameObject.SetActive(true);

			// Raised before the old timer is stopped; a still-pending timer's share is taken back
			// when it is stopped, so the count drops to zero when the new timer ends.
			IncRefCount(TxtEnemyHp);

			// Worked counts: a first show gives 0→1, and its timer ends at 0 and hides the text. A
			// second show while that timer waits gives 2, the stop takes it back to 1, and the new
			// timer ends at 0. A show after the old timer has already run gives 1, and the >1
			// check skips the decrement.
			if (nowPlayEnemyHpCoroutine != null) {
				StopCoroutine(nowPlayEnemyHpCoroutine);
				if (GetRefCount(TxtEnemyHp) > 1) {
					DecRefCount(TxtEnemyHp);
				}
			}
			
			nowPlayEnemyHpCoroutine = StartCoroutine(StartTimerToEndAnimation(TxtEnemyHp));
			break;
		case HPType.EnemyShield:
			TxtEnemyShield.text = string.Format("+{0}", amount);
			TxtEnemyShield.gameObject.SetActive(false);
			TxtEnemyShield.gameObject.SetActive(true);

			IncRefCount(TxtEnemyShield);

			if (nowPlayEnemyShieldCoroutine != null) {
				StopCoroutine(nowPlayEnemyShieldCoroutine);
				if (GetRefCount(TxtEnemyShield) > 1) {
					DecRefCount(TxtEnemyShield);
				}
			}
			nowPlayEnemyShieldCoroutine = StartCoroutine(StartTimerToEndAnimation(TxtEnemyShield));
			break;
		case HPType.EnemyDotHp:
			// A draw equal to the previous slot moves on by one, with 3 wrapping to 0. For
			// example, previous 2 and draw 2 gives 3, and previous 3 and draw 3 gives 0.
			var transs = FLRandom.Random.Range(0,4);
			if(Randomseed == transs)
			{
				transs = transs == 3 ? 0 : transs + 1;
			}
			Randomseed = transs;
			// The first inactive copy is reused and moved under the chosen parent. The return
			// leaves the whole method, so the spawn below runs only when every copy is busy.
			for (int i = 0; i < listEnemyDotHp.Count; ++i) {
				if (listEnemyDotHp[i].gameObject.activeSelf == false) {
					listEnemyDotHp[i].text = string.Format("+{0}", amount);
					listEnemyDotHp[i].gameObject.transform.parent = Randomarents[transs];
					listEnemyDotHp[i].gameObject.SetActive(false);
					listEnemyDotHp[i].gameObject.SetActive(true);
					StartCoroutine(StartDotTimerToEndAnimation(listEnemyDotHp[i]));
					return;
				}
			}

			// No free copy was found, so a new one is spawned straight under the chosen parent and
			// appended. A later request can reuse it once its timer hides it.
			listEnemyDotHp.Add(Pools.Spawn(TxtEnemyDotHp.gameObject.name, "scenebattle.assetbundle",Randomarents[transs]).GetComponent<Text>());
			listEnemyDotHp[listEnemyDotHp.Count-1].text = string.Format("+{0}", amount);
			listEnemyDotHp[listEnemyDotHp.Count-1].gameObject.SetActive(false);
			listEnemyDotHp[listEnemyDotHp.Count-1].gameObject.SetActive(true);
			StartCoroutine(StartDotTimerToEndAnimation(listEnemyDotHp[listEnemyDotHp.Count-1]));
			break;
		case HPType.EnemyDotShield:
			// Same slot choice and reuse as the EnemyDotHp case, applied to the shield list.
			var transss = FLRandom.Random.Range(0,4);
			if(Randomseed == transss)
			{
				transss = transss == 3 ? 0 : transss + 1;
			}
			Randomseed = transss;
			for (int i = 0; i < listEnemyDotShield.Count; ++i) {
				if (listEnemyDotShield[i].gameObject.activeSelf == false) {
					listEnemyDotShield[i].text = string.Format("+{0}", amount);
					listEnemyDotShield[i].gameObject.transform.parent = Randomarents[transss];
					listEnemyDotShield[i].gameObject.SetActive(false);
					listEnemyDotShield[i].gameObject.SetActive(true);
					StartCoroutine(StartDotTimerToEndAnimation(listEnemyDotShield[i]));
					return;
				}
			}

			listEnemyDotShield.Add(Pools.Spawn(TxtEnemyDotShield.gameObject.name, "scenebattle.assetbundle", Randomarents[transss]).GetComponent<Text>());
			listEnemyDotShield[listEnemyDotShield.Count-1].text = string.Format("+{0}", amount);
			listEnemyDotShield[listEnemyDotShield.Count-1].gameObject.SetActive(false);
			listEnemyDotShield[listEnemyDotShield.Count-1].gameObject.SetActive(true);
			StartCoroutine(StartDotTimerToEndAnimation(listEnemyDotShield[listEnemyDotShield.Count-1]));
			break;
		case HPType.MyHp:

			TxtMyHp.text = string.Format("+{0}", amount);
			TxtMyHp.gameObject.SetActive(false);
			TxtMyHp.gameObject.SetActive(true);

			IncRefCount(TxtMyHp);

			if (nowPlayMyHpCoroutine != null) {
				StopCoroutine(nowPlayMyHpCoroutine);
				if (GetRefCount(TxtMyHp) > 1) {
					DecRefCount(TxtMyHp);
				}
			}

			nowPlayMyHpCoroutine = StartCoroutine(StartTimerToEndAnimation(TxtMyHp));
			break;
		case HPType.MyShield:
			TxtMyShield.text = string.Format("+{0}", amount);
			TxtMyShield.gameObject.SetActive(false);
			TxtMyShield.gameObject.SetActive(true);

			IncRefCount(TxtMyShield);

			if (nowPlayMyShieldCoroutine != null) {
				StopCoroutine(nowPlayMyShieldCoroutine);
				if (GetRefCount(TxtMyShield) > 1) {
					DecRefCount(TxtMyShield);
				}
			}
			nowPlayMyShieldCoroutine = StartCoroutine(StartTimerToEndAnimation(TxtMyShield));
			break;
		case HPType.MyDotHp:
			// Same slot choice and reuse as the enemy dot cases, applied to the player's heal
			// list.
			var trans = FLRandom.Random.Range(0,4);
		if(Randomseed == trans)
		{
			trans = trans == 3 ? 0 : trans + 1;
		}
		Randomseed = trans;
			for (int i = 0; i < listMyDotHp.Count; ++i) {
				if (listMyDotHp[i].gameObject.activeSelf == false) {
					listMyDotHp[i].text = string.Format("+{0}", amount);
					listMyDotHp[i].gameObject.transform.parent = Randomarents[trans];
					listMyDotHp[i].gameObject.SetActive(false);
					listMyDotHp[i].gameObject.SetActive(true);
					StartCoroutine(StartDotTimerToEndAnimation(listMyDotHp[i]));
					return;
				}
			}


			listMyDotHp.Add(Pools.Spawn(TxtMyDotHp.gameObject.name, "scenebattle.assetbundle", Randomarents[trans]).GetComponent<Text>());
			listMyDotHp[listMyDotHp.Count-1].text = string.Format("+{0}", amount);
			listMyDotHp[listMyDotHp.Count-1].gameObject.SetActive(false);
			listMyDotHp[listMyDotHp.Count-1].gameObject.SetActive(true);
			StartCoroutine(StartDotTimerToEndAnimation(listMyDotHp[listMyDotHp.Count-1]));
			break;
		case HPType.MyDotShield:
			// Same slot choice and reuse, applied to the player's shield list.
			var transsd = FLRandom.Random.Range(0,4);
			if(Randomseed == transsd)
			{
				transsd = transsd == 3 ? 0 : transsd + 1;
			}
			Randomseed = transsd;
			for (int i = 0; i < listMyDotShield.Count; ++i) {
				if (listMyDotShield[i].gameObject.activeSelf == false) {
					listMyDotShield[i].text = string.Format("+{0}", amount);
					listMyDotShield[i].gameObject.transform.parent = Randomarents[transsd];
					listMyDotShield[i].gameObject.SetActive(false);
					listMyDotShield[i].gameObject.SetActive(true);
					StartCoroutine(StartDotTimerToEndAnimation(listMyDotShield[i]));
					return;
				}
			}

			listMyDotShield.Add(Pools.Spawn(TxtMyDotShield.gameObject.name, "scenebattle.assetbundle", Randomarents[transsd]).GetComponent<Text>());
			listMyDotShield[listMyDotShield.Count-1].text = string.Format("+{0}", amount);
			listMyDotShield[listMyDotShield.Count-1].gameObject.SetActive(false);
			listMyDotShield[listMyDotShield.Count-1].gameObject.SetActive(true);
			StartCoroutine(StartDotTimerToEndAnimation(listMyDotShield[listMyDotShield.Count-1]));
			break;
		
		}

	}



	/// <summary>
	/// Only keys added in Start change, so any other text stays uncounted.
	/// </summary>
	void IncRefCount(Text comp) {
		int count = 0;
		if (DictRefTextShowCount.TryGetValue(comp, out count)) {
			DictRefTextShowCount[comp] = ++count;
		}
	}

	void DecRefCount(Text comp) {
		int count = 0;
		if (DictRefTextShowCount.TryGetValue(comp, out count)) {
			DictRefTextShowCount[comp] = --count;
		}
	}

	/// <summary>
	/// -1 marks a text that is not in the dictionary.
	/// </summary>
	int GetRefCount(Text comp) {
		int count = 0;
		if (DictRefTextShowCount.TryGetValue(comp, out count)) {
			return count;
		}
		return -1; 
	}

	/// <summary>
	/// Stops every pending timer before the copies are despawned, so no timer runs on a returned
	/// copy. The dot lists are then emptied, so later dot requests spawn fresh copies through
	/// Pools.Spawn. The fixed texts keep whatever active state they had.
	/// </summary>
	public void Release() {
		DictRefTextShowCount.Clear();
		StopAllCoroutines();
		for(int i=0;i<listMyDotHp.Count;++i)
		{
			Pools.Despawn(listMyDotHp[i].transform);
		}
		for(int i=0;i<listMyDotShield.Count;++i)
		{
			Pools.Despawn(listMyDotShield[i].transform);
		}
		for(int i=0;i<listEnemyDotHp.Count;++i)
		{
			Pools.Despawn(listEnemyDotHp[i].transform);
		}
		for(int i=0;i<listEnemyDotShield.Count;++i)
		{
			Pools.Despawn(listEnemyDotShield[i].transform);
		}
		listMyDotHp.Clear();
		listMyDotShield.Clear();
		listEnemyDotHp.Clear();
		listEnemyDotShield.Clear();
		Pools.DespawnAll("scenebattle.assetbundle");
	}
}
