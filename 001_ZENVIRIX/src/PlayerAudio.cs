/*
 * Plays the player's FMOD sounds: a looping run sound held by an FmodAudioBox added in Awake, hit
 * sounds chosen by hit point, HUD vehicle hit sounds and battle-state sounds. Awake also registers
 * each named entry of audioDatas with the AnimationSystem. Event instances for 3D sounds are kept
 * in eventList, moved to the player each frame in Update and released once stopped. A vehicle
 * parameter is computed once and cached in vehicleType until OnDisable resets it to -1.
 */
using UnityEngine;
using System.Collections.Generic;

using FMOD;
using FMOD.Studio;
public class PlayerAudio : MonoBehaviour
{
	public MonsterAudioData loopRunAudio;
	public MonsterAudioData hitHeadAudio;
	public MonsterAudioData hitBodyAudio;
	public MonsterAudioData voiceHitBodyAudio;
	public MonsterAudioData voiceHitHeadAudio;
	public MonsterAudioData[] audioDatas;

	FmodAudioBox loopRunAudioObj;

	FmodAudioController fmodController;

	/// <summary>
	/// -1 means not yet computed; GetVehicleType returns early once this is 0 or more.
	/// </summary>
	float vehicleType = -1;

	public void StartLoopSound(bool IsHUD = false)
	{
		if (this.loopRunAudioObj == null)
			return;

		// Only HUD playback sets the vehicle parameter, and only while it is still uncomputed.
		if(IsHUD && vehicleType < 0 )
		{
			GetVehicleType(Cache.Me.SelectedPlayerCostume.Vehicle);
			loopRunAudioObj.ParamValue = vehicleType;
		}

		this.loopRunAudioObj.PlaySound();
	}

	public void StopLoopSound()
	{
		if (this.loopRunAudioObj != null)
		{
			this.loopRunAudioObj.StopSound();
		}
	}

	public void TriggerHit(HitPoint hp, BodyType bodyType = BodyType.None)
	{
		MonsterAudioData voiceData = null;
		MonsterAudioData tempdata = null;
		EventInstance evt = null;
		// 부위에 따라 사운드체크
		switch(hp)
		{
			case HitPoint.Body:
			case HitPoint.HorseBody://히트 애니메이션이 없지만 사운드는 출력
				voiceData = voiceHitBodyAudio;
				tempdata = hitBodyAudio;
				break;
			case HitPoint.Head:
			case HitPoint.HorseHead:
			case HitPoint.PvpWeak:
				voiceData = voiceHitHeadAudio;
				tempdata = hitHeadAudio;
				break;
		}

		// The body-type value is written onto the voiceData object itself, so it stays there for
		// later plays.
		if (voiceData != null && bodyType != BodyType.None)
		{
			GetBodyType(bodyType, out voiceData.paramValue);
		}

		// The voice plays before the impact sound, and each returned instance goes through
		// AddEventList.
		evt = fmodController.playSound(voiceData, transform);
		AddEventList(voiceData, ref evt);
		evt = fmodController.playSound(tempdata, transform);
		AddEventList(tempdata, ref evt);
	}

	public void TriggerHitHUD(HitPoint hp)
	{
		// Vehicle hits use the costume's vehicle; all other hits use the selected player's body
		// type.
		if(!HitPointHelper.IsVehicleHit(hp))
			TriggerHit(hp, Cache.Me.SelectedPlayer.BodyType);
		else if (HitPointHelper.IsVehicleHit(hp))
			TriggerHitHUDHorse(hp, Cache.Me.SelectedPlayerCostume.Vehicle);
	}

	public void TriggerHitHUDHorse(HitPoint hp, long VehicleUiId)
	{
		EventInstance evt = null;
		GetVehicleType(VehicleUiId);
		switch(hp)
		{
			case HitPoint.HorseBody:
				// Both calls pass the cached vehicleType as parameter, and the returned instances
				// are not added to eventList.
				evt = fmodController.playSound("Character", "Ani_Hit_Horse_Body_HUD", vehicleType, transform.position, false);
				evt = fmodController.playSound("Character", "Voice_Horse_HitBody_HUD", vehicleType, transform.position, false);
				break;
			case HitPoint.HorseHead:
				evt = fmodController.playSound("Character", "Ani_Hit_Horse_Head_HUD", vehicleType, transform.position, false);
				evt = fmodController.playSound("Character", "Voice_Horse_HitHead_HUD", vehicleType, transform.position, false);
				break;
		}
	}

	public void TriggerBattleState(FmodStateSoundPlayer.STATE state , float value = 0)
	{
		// Battle-state instances are always tracked, so Update releases them once they stop.
		EventInstance evt = fmodController.PlayBattleStateSound(state, transform.position, value);
		if ( evt != null )
		{
			eventList.Add(evt);
		}
	}

	private List<EventInstance> eventList = new List<EventInstance>();

	void Awake()
	{
		var anim = GetComponent<AnimationSystem>();
		fmodController = FmodAudioController.Instance;
		foreach (MonsterAudioData audioData in audioDatas)
		{
			// Entries with an empty audioName are skipped.
			if (StringUtilEx.IsNullOrEmpty(audioData.audioName))
				continue;
			anim.AddAudioEvent(audioData);
		}

		// The loop box is created only when both bank and name are set; otherwise StartLoopSound
		// returns at once.
		if (MonsterAudioDataCheck(loopRunAudio))
		{
			this.loopRunAudioObj = this.gameObject.AddComponent<FmodAudioBox>();
			if (this.loopRunAudioObj != null)
			{
				this.loopRunAudioObj.SetSoundInfo(this.loopRunAudio);
			}
		}
	}

	void Update()
	{
		// On removal both i and count drop, so the element shifted into slot i is checked next,
		// for example removing index 2 of 5 rechecks index 2 with count 4.
		int count = eventList.Count;
		for (int i = 0; i < count; i++)
		{
			EventInstance evt = eventList[i];
			FMOD.Studio.PLAYBACK_STATE playbackState;
			evt.getPlaybackState(out playbackState);
			FMOD.ATTRIBUTES_3D ats = FMODUnity.RuntimeUtils.To3DAttributes(transform.position);
			eventList[i].set3DAttributes(ats);
			if (playbackState.Equals(FMOD.Studio.PLAYBACK_STATE.STOPPED))
			{
				evt.release();
				eventList.RemoveAt(i);
				i--;
				count--;
			}
		}
	}

	void OnDisable()
	{
		vehicleType = -1;
	}

	private bool MonsterAudioDataCheck(MonsterAudioData data)
	{
		if (data == null || string.IsNullOrEmpty(data.audioBank) || string.IsNullOrEmpty(data.audioName))
			return false;

		return true;
	}

	void AddEventList(MonsterAudioData data, ref EventInstance evt)
	{
		if (evt == null)
			return;

		// Non-3D events need no position updates, so they are released right away and FMOD frees
		// them after they finish.
		if (data.isNot3DSound)
		{
			evt.release();
		}
		else
		{
			eventList.Add(evt);
		}
	}

	void GetBodyType(BodyType bodyType, out float value)
	{
		// Normal gives 0, Big 1, Small 2, and any other body type also gives 0.
		value = 0;

		switch (bodyType)
		{
			case BodyType.Normal:
				value = 0;
				break;
			case BodyType.Big:
				value = 1;
				break;
			case BodyType.Small:
				value = 2;
				break;
		}
	}

	void GetVehicleType(long VehicleUiId)
	{
		if ( vehicleType >=0)
			return;

		// With the offline proxy enabled the parameter is fixed at 0 and no item lookup happens.
		if(UnitySingletonPersistent<OfflineProxyConfig>.I.Enable)
		{
			vehicleType = 0;
			return;
		}

		VehicleBodyType vehicleBodyType = VehicleBodyType.None;
		List<vt_PlayerItem> list = Cache.Me.ListPlayerItem;
		// Searches the owned items for the one whose ItemUiid equals the vehicle id.
		var find = list.Find(x => x.ItemUiid == VehicleUiId);
		if (find != null)
		{
			vehicleBodyType = (VehicleBodyType)find.Item.BodyType;
		}
		else
		{
			//일반라이딩 타고있을 경우 Vehicle값이 0이 들어올 수 있음
			vehicleType = 0;
			return;
		}

		// Horse gives 0, Bear 1, Wolf 2, Dragon 3; any other body type leaves vehicleType at -1,
		// so the next call looks it up again.
		switch (vehicleBodyType)
		{
			case VehicleBodyType.Horse:
				vehicleType = 0;
				break;
			case VehicleBodyType.Bear:
				vehicleType = 1;
				break;
			case VehicleBodyType.Wolf:
				vehicleType = 2;
				break;
			case VehicleBodyType.Dragon:
				vehicleType = 3;
				break;
		}
	}
}
