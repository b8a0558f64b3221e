/*
 * Name popup for character selection. setCharInfo picks the male (BodyType.Normal) or female panel
 * and, in make mode, fetches a random name. Clicking the profile either opens the name entry panel
 * with a new random name or, outside make mode, closes and enters the lobby. createPlayer checks
 * the typed name's length and bad words, then sends one create request at a time, guarded by a
 * PacketHolder flag; on success it moves to the new player's lobby and closes. OnClose tells the
 * select form whether to reset its sit animation, which is true unless creation succeeded.
 */
using UnityEngine;
using System;
using Thrift.Transport;

public class CharacterNameInputPopup : BaseDialog
{
    public override EPopUpType Type { get { return EPopUpType.CharacterNameInputPopup; } }
	[SerializeField]
	private UILabel 				_createWomanName;
	[SerializeField]
	private UILabel 				_createManName;
	[SerializeField]
	private GameObject 				_ManMake;
	[SerializeField]
	private GameObject 				_WomanMake;
	[SerializeField]
	private GameObject 				_ManProfile;
	[SerializeField]
	private GameObject 				_WomanProfile;
	[SerializeField]
	private UILabel 				_womanLabel;
	[SerializeField]
	private UILabel 				_manLabel;
	
	private BodyType _selectType;
	private CharSelectForm _selectForm;
	/// <summary>
	/// Starts true in Show; only a successful create clears it.
	/// </summary>
	private bool _bSitAnimation;
	private bool _bCharMake = false;

	public override void Show()
	{
		_bSitAnimation = true;
		base.Show();
	}


    public override void OnClose()
	{
		// Needs setCharInfo to have run, since _selectForm is only set there.
		_selectForm.resetSitAnimation(_bSitAnimation);
		base.OnClose();
	}

	public void setCharInfo(BodyType selectType, CharSelectForm selectForm,bool charMake)
	{
		_selectType = selectType;
		_selectForm = selectForm;
		_bCharMake = charMake;

		if(_selectType == BodyType.Normal)
		{
			_ManProfile.SetActive(true);
			_WomanProfile.SetActive(false);
			_ManMake.SetActive(false);
			_WomanMake.SetActive(false);
			if(charMake)	// 캐릭터 생성하기
			{
				refreshRandomName();
				_manLabel.text = LocalSwitch.GetLocalUIString( 1234 );
			}
			else
			{
				_manLabel.text = LocalSwitch.GetLocalUIString( 1171 );
			}
		}
		else
		{
			_ManProfile.SetActive(false);
			_WomanProfile.SetActive(true);
			_ManMake.SetActive(false);
			_WomanMake.SetActive(false);
			if(charMake)	// 캐릭터 생성하기
			{
				refreshRandomName();
				_womanLabel.text = LocalSwitch.GetLocalUIString( 1234 );
			}
			else
			{
				_womanLabel.text = LocalSwitch.GetLocalUIString( 1171 );
			}
		}
	}

	private bool IsValidChar(string strCompare)
	{
		bool containsWhitespace = LocalSwitch.CheckValidInput("CharName", strCompare);

		return containsWhitespace;
	}

	public void clickManProfile()
	{
		if(_bCharMake)
		{
			_ManProfile.SetActive(false);
			_ManMake.SetActive(true);
			refreshRandomName();
		}
		else
		{
			OnClose();
			_selectForm.GotoLobby(_selectType);
		}
	}

	public void clickWomanProfile()
	{
		if(_bCharMake)
		{
			_WomanProfile.SetActive(false);
			_WomanMake.SetActive(true);
			refreshRandomName();
		}
		else
		{
			OnClose();
			_selectForm.GotoLobby(_selectType);
		}
	}

	public void clickProfileCancel()
	{
	}

	public void createPlayer()
	{
		string nameValue;

		if(_selectType == BodyType.Normal)
		{
			nameValue = _createManName.text;
		}
		else
		{
			nameValue = _createWomanName.text;
		}
		
		// The length limits come from system variables and count the UTF-16 characters of the
		// label text. The checks run in order and stop at the first failure.
		int tmpNameLength = nameValue.Length;
		if (tmpNameLength < l_SystemVariable.GetData<int>("CharacterNameStringMin"))
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), 
			LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LIMIT_CREATE_NAME), 
			E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);	
			return;
		}
		else if(tmpNameLength > l_SystemVariable.GetData<int>("CharacterNameStringMax"))
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), 
			LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.LIMIT_CREATE_NAME_MAX), 
			E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);		
			return;
		}
		else if(Singleton<ChattingManager>.Instance.IncludeBadWordForName(nameValue))
		{
			Singleton<UIManager>.Instance.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.MESSAGE_TITLE), 
			LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.CREATE_NAME_BAD), 
			E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, null, null);		
			return;
		}

		// A request already in flight drops this click; the flag is cleared in the callback
		// whether the call succeeds or fails.
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.CREATECHAR))
		{
			return;
		}

		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CREATECHAR, true);

		AuthRpcHelper.CreatePlayer(_selectType, nameValue, 
			(vPlayer r, Exception e) =>
			{
				Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CREATECHAR, false);

				if( e == null ) 
				{
					MarketingToolManager.Instance.UserAction(MarketingBase.ActionName.Nickname);

					// Set before OnClose so that it passes false to resetSitAnimation.
					_bSitAnimation = false;
					MainSceneManager.Instance.HasIntroMovie = true;
					
					MainSceneManager.Instance.CharacterSelectLobby(r.Player.PlayerId);
	
					OnClose();
				} 
				else 
				{
					RpcExceptionHandling.ShowCommonPopup( e );
				}
			});
	}
	
	public void refreshRandomName()
	{
		// Same one-at-a-time guard as createPlayer, for the random name request.
		if(Singleton<PacketHolder>.Instance.isPacketSend(PacketHolder._PACKET_TYPE_.CHAR_NAME_REFRESH))
		{
			return;
		}
		
		Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHAR_NAME_REFRESH, true);
		AuthRpcHelper.NameAutoGenerated( (r, e) =>
		{
			Singleton<PacketHolder>.Instance.setPacketSend(PacketHolder._PACKET_TYPE_.CHAR_NAME_REFRESH, false);

			if( e != null ) 
			{
				RpcExceptionHandling.ShowCommonPopup( e );
			} 
			else 
			{
				int nameLength = l_SystemVariable.GetData<int>(SystemVariable.CharacterNameStringMax);
				// Names over the maximum are cut, so with a maximum of 8 a 10-character name keeps
				// its first 8.
				if(r.Length > nameLength)
				{
					r = r.Substring(0, nameLength);
				}

				// The name goes to the label of the body type that is current when the reply
				// arrives.
				if(_selectType == BodyType.Normal)
				{
					_createManName.text = r;
				}

				else
				{
					_createWomanName.text = r;
				}
			}
		});
	}	
}
