/*
 * Shows damage the player takes by enabling a Text, playing its Animation and disabling it again
 * after one head-shot clip length. HeadShot and Weak share one text, and Weak also shows a weak
 * tag with the enemy's combo count. Instant hits alternate between two texts and dot hits rotate
 * through four, so rapid hits land on separate slots. Every hit starts its own timer, and no timer
 * is ever stopped.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class MyDamagePanel : MonoBehaviour {

	public enum GotHitType {
		HeadShot = 1,
		Weak = 2,
		Instant = 3,
		Dot = 4
	}

	public Image Img_WeakTag;
	public Text TxtGothit_HeadShot_Weak;
	public Text TxtGothit_instant_1;
	public Text TxtGothit_instant_2;
	public Text TxtGothit_dot_1;
	public Text TxtGothit_dot_2;
	public Text TxtGothit_dot_3;
	public Text TxtGothit_dot_4;
	public Text TxtWeakCombo;

	private Animation AnimWeakTag;
	private Animation AnimHeadShot_Weak;
	private Animation AnimInstant_1;
	private Animation AnimInstant_2;
	private Animation AnimDot_1;
	private Animation AnimDot_2;
	private Animation AnimDot_3;
	private Animation AnimDot_4;

	private float sampleAnimLength;
	/// <summary>
	/// Next slot to fill. Instant toggles between 1 and 2, and Dot steps 1 to 4 and then wraps, so
	/// the fifth dot hit reuses dot_1.
	/// </summary>
	private int NextInstantIndex = 1;
	private int NextDotIndex = 1;

	void Start() {
		AnimHeadShot_Weak = TxtGothit_HeadShot_Weak.GetComponent<Animation>();
		AnimInstant_1 = TxtGothit_instant_1.GetComponent<Animation>();
		AnimInstant_2 = TxtGothit_instant_2.GetComponent<Animation>();
		AnimDot_1 = TxtGothit_dot_1.GetComponent<Animation>();
		AnimDot_2 = TxtGothit_dot_2.GetComponent<Animation>();
		AnimDot_3 = TxtGothit_dot_3.GetComponent<Animation>();
		AnimDot_4 = TxtGothit_dot_4.GetComponent<Animation>();
		AnimWeakTag = Img_WeakTag.GetComponent<Animation>();

		// Text and Image components are disabled while their objects stay active, and a hit only
		// enables them again.
		TxtGothit_HeadShot_Weak.enabled = false;
		TxtGothit_instant_1.enabled = false;
		TxtGothit_instant_2.enabled = false;
		TxtGothit_dot_1.enabled = false;
		TxtGothit_dot_2.enabled = false;
		TxtGothit_dot_3.enabled = false;
		TxtGothit_dot_4.enabled = false;
		Img_WeakTag.enabled = false;
		TxtWeakCombo.enabled = false;

		// This one length times every slot, including the weak tag.
		sampleAnimLength = AnimHeadShot_Weak.clip.length;
	}	

	IEnumerator StartTimerToEndAnimation(Text textComp, bool weakpoint = false) {
		yield return new WaitForSeconds(sampleAnimLength);
		textComp.enabled = false;
		// Only the Weak case passes true, hiding the tag and combo count it showed along with the
		// text.
		if(weakpoint) {
			Img_WeakTag.enabled = false;
			TxtWeakCombo.enabled = false;
		}
	}

	public void SetMyDamageText(GotHitType type, int damage) {
		switch (type) {
		case GotHitType.HeadShot:
			TxtGothit_HeadShot_Weak.text = damage.ToString();
			TxtGothit_HeadShot_Weak.enabled = true;
			AnimHeadShot_Weak.Play();
			StartCoroutine(StartTimerToEndAnimation(TxtGothit_HeadShot_Weak));
			break;
		case GotHitType.Weak:
			TxtGothit_HeadShot_Weak.text = damage.ToString();
			TxtGothit_HeadShot_Weak.enabled = true;
			AnimHeadShot_Weak.Play();
			StartCoroutine(StartTimerToEndAnimation(TxtGothit_HeadShot_Weak, true));
			// The combo count comes from the entry whose userId matches the enemy's playerId. With
			// no match, the count text keeps its last value but is still shown.
			var room = Cache.Room.BattleWeakCombo.Find(x => x.userId == Cache.Room.Enemy.playerId);
			if (room != null) {
				TxtWeakCombo.text = room.ComboCount.ToString();
			}
			Img_WeakTag.enabled = true;
			TxtWeakCombo.enabled = true;
			AnimWeakTag.Play();
			break;
		case GotHitType.Instant:
			if (NextInstantIndex == 1) {
				TxtGothit_instant_1.text = damage.ToString();
				TxtGothit_instant_1.enabled = true;
				AnimInstant_1.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_instant_1));
				NextInstantIndex = 2;
			} else {
				TxtGothit_instant_2.text = damage.ToString();
				TxtGothit_instant_2.enabled = true;
				AnimInstant_2.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_instant_2));
				NextInstantIndex = 1;
			}
			break;
		case GotHitType.Dot:
			// NextDotIndex is only ever set to 1 through 4, so one case here always matches.
			switch (NextDotIndex) {
			case 1:
				TxtGothit_dot_1.text = damage.ToString();
				TxtGothit_dot_1.enabled = true;
				AnimDot_1.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_dot_1));
				NextDotIndex = 2;
				break;
			case 2:
				TxtGothit_dot_2.text = damage.ToString();
				TxtGothit_dot_2.enabled = true;
				AnimDot_2.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_dot_2));
				NextDotIndex = 3;
				break;
			case 3:
				TxtGothit_dot_3.text = damage.ToString();
				TxtGothit_dot_3.enabled = true;
				AnimDot_3.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_dot_3));
				NextDotIndex = 4;
				break;
			case 4:
				TxtGothit_dot_4.text = damage.ToString();
				TxtGothit_dot_4.enabled = true;
				AnimDot_4.Play();
				StartCoroutine(StartTimerToEndAnimation(TxtGothit_dot_4));
				NextDotIndex = 1;
				break;
			}
			break;
		}
	}
}
