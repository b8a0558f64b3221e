/*
 * Shows floating numbers for one ally slot in three text fields (instant damage, damage over time
 * and hp recovery), each playing its own animation and then hiding after a fixed delay.
 */
using UnityEngine;
using System.Collections;

public class AllySlot: MonoBehaviour {
	public UnityEngine.UI.Text TxtInstant;
	public UnityEngine.UI.Text TxtDot;
	public UnityEngine.UI.Text TxtRecoverHp;

	Animation AnimInstant;
	Animation AnimDot;
	Animation AnimHp;


	float sampleAnimLength;
	public enum SlotType
	{
		Instant = 1,
		Dot = 2,
		Hp = 3
	}

	// Use this for initialization
	void Start () 
	{
		AnimInstant = TxtInstant.GetComponent<Animation>();
		AnimDot = TxtDot.GetComponent<Animation>();
		AnimHp = TxtRecoverHp.GetComponent<Animation>();	
		TxtInstant.enabled = false;
		TxtDot.enabled = false;
		TxtRecoverHp.enabled = false;
		// The hide delay for all three texts uses only the instant clip's length.
		sampleAnimLength = AnimInstant.clip.length;
		// The slot hides itself once initialised and is shown again through AllyPanel.ActiveSlot.
		gameObject.SetActive(false);
	}

	IEnumerator StartTimerToEndAnimation( UnityEngine.UI.Text textComp)
	{
		yield return new WaitForSeconds(sampleAnimLength);
		textComp.enabled = false;
	}
	public void SetSlotText(SlotType type, int damage)
	{
		switch(type)
		{
		case SlotType.Instant:
			TxtInstant.text = damage.ToString();
			TxtInstant.enabled = true;
			AnimInstant.Play();
			// Each call starts a new timer, so an earlier timer can hide a text that was shown
			// again since.
			StartCoroutine(StartTimerToEndAnimation(TxtInstant));
			break;
		case SlotType.Dot:
			TxtDot.text = damage.ToString();
			TxtDot.enabled = true;
			AnimDot.Play();
			StartCoroutine(StartTimerToEndAnimation(TxtDot));
			break;
		case SlotType.Hp:
			TxtRecoverHp.text = damage.ToString();
			TxtRecoverHp.enabled = true;
			AnimHp.Play();
			StartCoroutine(StartTimerToEndAnimation(TxtRecoverHp));
			break;

		}
	}
}
