using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Runs the popups that greet the player in the lobby, one step after another. The first chain
/// after login starts with the national athlete notice; every chain then goes rival ranking result,
/// rival ranking start, quests, guild opening, guest login check and server event popup. Each step
/// decides the next one (GuestChecking stops before the event popup in review state); when a step
/// ends the chain, the cheating warning step still runs before the chain is over.
/// While the lobby wakes up (StartLobbyIgnore until EndIgnore) a request to run the chain waits.
/// </summary>
public class LobbyPopupController
{
	public enum eLobbyPopup
	{
		None,
		NationalAthlete,
		TimeBox,
		RivalRankingResult,
		RivalRankingStart,
		Quest,
		OpenGuild,
		GuestChecking,
		EventPopup,
		HackSecure,
	}

	/// <summary>A chain is running. Leaving the lobby from inside a step clears it, which drops the chain.</summary>
	public static bool isPlaying = false;

	/// <summary>A chain has run to its end since the game started.</summary>
	public static bool HaveAlreadyDone = false;

	private static bool s_ignore = false;
	private static bool s_pending = false;
	private static LobbyPopupController s_current;

	private readonly Dictionary<eLobbyPopup, LobbyPopupState> states = new Dictionary<eLobbyPopup, LobbyPopupState>();
	private eLobbyPopup currentState = eLobbyPopup.None;
	private Action endCallback;

	public LobbyPopupController()
	{
		states.Add(eLobbyPopup.NationalAthlete, new LobbyPopupState_NationalAthlete(this));
		states.Add(eLobbyPopup.RivalRankingResult, new RivalRankingResultPopupState(this));
		states.Add(eLobbyPopup.RivalRankingStart, new RivalRankingStartPopupState(this));
		states.Add(eLobbyPopup.Quest, new QuestState(this));
		states.Add(eLobbyPopup.OpenGuild, new OpenGuildState(this));
		states.Add(eLobbyPopup.GuestChecking, new GuestLoginState(this));
		states.Add(eLobbyPopup.EventPopup, new EventPopupState(this));
		states.Add(eLobbyPopup.HackSecure, new HackSecureState(this));
		s_current = this;
	}

	/// <summary>A lobby is being built: chains of an earlier lobby are over, and new ones wait.</summary>
	public static void StartLobbyIgnore()
	{
		s_ignore = true;
		isPlaying = false;
	}

	/// <summary>The lobby is awake: a chain asked for meanwhile starts now.</summary>
	public static void EndIgnore()
	{
		s_ignore = false;
		if (s_pending && s_current != null)
			s_current.BeginToShowLobbyPopup();
	}

	/// <summary>
	/// Waits until the lobby form is shown with no popup on it, then makes the chain due (it starts
	/// at EndIgnore) and calls onReady. onEnd runs when the chain is over.
	/// </summary>
	public IEnumerator ReadyToShowLobbyPopup(Action onEnd, Action onReady)
	{
		endCallback = onEnd;
		s_current = this;

		while (UIManager.BaseScene == null || !UIManager.BaseScene.isNoDialogOpen)
			yield return null;

		s_pending = true;
		if (onReady != null)
			onReady();
	}

	public void BeginToShowLobbyPopup()
	{
		if (isPlaying || s_ignore)
		{
			s_pending = true;
			return;
		}

		s_pending = false;
		isPlaying = true;
		ChangeState(HaveAlreadyDone ? eLobbyPopup.RivalRankingResult : eLobbyPopup.NationalAthlete);
	}

	public void ChangeState(eLobbyPopup next)
	{
		if (!isPlaying)
			return;

		// The lobby shows its time boxes itself when the chain ends, so that step has no popup here.
		if (next == eLobbyPopup.TimeBox)
			next = eLobbyPopup.RivalRankingResult;

		LobbyPopupState state;
		if (!states.TryGetValue(next, out state))
		{
			End();
			return;
		}

		currentState = next;
		state.Run();
	}

	public void End()
	{
		if (!isPlaying)
			return;

		if (currentState != eLobbyPopup.HackSecure)
		{
			ChangeState(eLobbyPopup.HackSecure);
			return;
		}

		currentState = eLobbyPopup.None;
		isPlaying = false;
		HaveAlreadyDone = true;

		if (endCallback != null)
			endCallback();
	}

	/// <summary>Closes the popups open over the lobby, so a step can show a form.</summary>
	public void CloseCurrentPopup()
	{
		if (UIManager.BaseScene != null)
			UIManager.BaseScene.ClearDialog();
	}
}
