using System;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// 게임 인포 설정 클래스
/// </summary>
[Serializable]
public class GameInfo
{
	/// <summary>
	/// 나라코드 ("KR" 따위)
	/// </summary>
	[XmlAttribute( "Country" )]
	public string country { get; set; }

	/// <summary>
	/// 서버
	/// </summary>
	[XmlAttribute( "Server" )]
	public string server { get; set; }

	/// <summary>
	/// 언어
	/// </summary>
	[XmlAttribute( "Language" )]
	public string language { get; set; }

	/// <summary>
	/// 품질(low, middle, high 별로 설정이 달라짐.)
	/// </summary>
	[XmlAttribute( "Quality" )]
	public int quality { get; set; }


	/// <summary>
	/// 푸시
	/// </summary>
	[XmlAttribute( "Push" )]
	public int push { get; set; }

	/// <summary>
	/// 밤 시간대에 푸시 받기
	/// </summary>
	[XmlAttribute( "NightPush" )]
	public int nightpush { get; set; }

	/// <summary>
	/// 배경음 볼륨
	/// </summary>
	[XmlAttribute( "BGM" )]
	public float bgm { get; set; }
	/// <summary>
	/// 효과음 볼륨
	/// </summary>
	[XmlAttribute( "Fxsound" )]
	public float fxsound { get; set; }
	/// <summary>
	/// 상하 반전
	/// </summary>
	[XmlAttribute( "ReverseUpDown" )]
	public int reverseupdown { get; set; }
	/// <summary>
	/// 좌우 반전
	/// </summary>
	[XmlAttribute( "ReverseLeftRight" )]
	public int reverseleftright { get; set; }
	/// <summary>
	/// 왼손 모드
	/// </summary>
	[XmlAttribute( "LeftHandMode" )]
	public int leftHandMode { get; set; }
	/// <summary>
	/// 진동 사용 설정
	/// </summary>
	[XmlAttribute( "UseVibration" )]
	public int useVibration { get; set; }
	/// <summary>
	/// 보정 대상
	/// </summary>
	[XmlAttribute( "AdjustTarget" )]
	public string adjustTarget { get; set; }
	/// <summary>
	/// 자동녹화설정
	/// </summary>
	[XmlAttribute( "PreventRecord" )]
	public bool preventRecord { get; set; }
	/// <summary>
	/// 에임 밸런스
	/// </summary>
	[XmlAttribute( "AimBalance" )]
	public float aimBalance { get; set; }
}

/// <summary>
/// Singleton that owns the loaded OptionData. Every setter raises bDirty only when the value
/// actually changes, and Save writes only while bDirty is set or the save is forced.
/// </summary>
public class OptionInfo : Singleton<OptionInfo>, IAwakable
{
	/// <summary>
	/// Quality 1 targets this width. The height follows the screen aspect, so 1280 × 0.5625 gives
	/// 720.
	/// </summary>
	public int TargetResolutionWidth = 1280;
	public int TargetResolutionHeight = 720;
	/// <summary>
	/// Quality 0 uses this width. On a 720/1280 screen this gives a 1024 × 576 resolution.
	/// </summary>
	public int LowResolutionWidth = 1024;

	readonly string OptionFile = "option_android.txt";
	private OptionData mData = null;

	/// <summary>
	/// 폰트 정보
	/// </summary>
	public Font CurrentFont;


	/// <summary>
	/// 데이터가 수정될때 true로 변경됨.
	/// </summary>
	bool bDirty = false;
	/// <summary>
	/// Screen height divided by width, taken in Awake before ScreenSetting runs. Until then it
	/// stays 1, which would make the height equal the width.
	/// </summary>
	private float aspect = 1f;

	/// <summary>
	/// 카카오 테스트 세팅 여부 확인 
	/// </summary>
	private bool isKakaoTestKorea = false;
	/// <summary>
	/// 카카오 테스트를 하게 될 경우 true, 아닐 경우 false
	/// </summary>
	public bool IsKakaoTest { private set; get; }
	/// <summary>
	/// 한국일 경우 true
	/// </summary>
	public bool IsKorea { private set; get; }


	/// <summary>
	/// 옵션 데이터를 리턴함
	/// </summary>
	public OptionData Data {
		get {
			return mData;
		}
	}
	/// <summary>
	/// 퀄리티 설정
	/// </summary>
	public int Quality {
		get {
			return mData.GameInfo.quality;
		}
		set {
			if( mData.GameInfo.quality != value ) {
				bDirty = true;
			}
			mData.GameInfo.quality = value;
		}
	}
	/// <summary>
	/// 배경음 볼륨
	/// </summary>
	public float BGMVolume {
		get {
			return mData.GameInfo.bgm;
		}
		set {
			if( mData.GameInfo.bgm != value ) {
				bDirty = true;
			}
			mData.GameInfo.bgm = value;
		}
	}
	/// <summary>
	/// 효과음 볼륨
	/// </summary>
	public float FXSVolume {
		get {
			return mData.GameInfo.fxsound;
		}
		set {
			if( mData.GameInfo.fxsound != value ) {
				bDirty = true;
			}
			mData.GameInfo.fxsound = value;
		}
	}
	/// <summary>
	/// 서버설정.
	/// </summary>
	public string Server {
		get {
			return mData.GameInfo.server;
		}
		set {
			if( mData.GameInfo.server != value ) {
				bDirty = true;
			}
			mData.GameInfo.server = value;
		}
	}
	/// <summary>
	/// 푸시 메시지 수신 여부
	/// </summary>
	public int Push {
		get {
			return mData.GameInfo.push;
		}
		set {
			if( mData.GameInfo.push != value ) {
				bDirty = true;
			}
			mData.GameInfo.push = value;
		}
	}
	/// <summary>
	/// 밤 시간대에 푸시 받기
	/// </summary>
	public int NightPush {
		get {
			return mData.GameInfo.nightpush;
		}
		set {
			if (mData.GameInfo.nightpush != value) {
				bDirty = true;
			}
			mData.GameInfo.nightpush = value;
		}
	}
	/// <summary>
	/// 국가코드
	/// </summary>
	public string Country {
		get {
			return mData.GameInfo.country;
		}
		set {
			if( mData.GameInfo.country != value ) {
				bDirty = true;
			}
			mData.GameInfo.country = value;
		}
	}
	/// <summary>
	/// 언어코드
	/// </summary>
	public string Language {
		get {
			return mData.GameInfo.language;
		}
		set {
			if( mData.GameInfo.language != value ) {
				bDirty = true;
			}
			mData.GameInfo.language = value;
		}
	}
	/// <summary>
	/// 위아래 반전
	/// </summary>
	public int ReverseUpDown {
		get {
			return mData.GameInfo.reverseupdown;
		}
		set {
			if( mData.GameInfo.reverseupdown != value ) {
				bDirty = true;
			}
			mData.GameInfo.reverseupdown = value;
		}
	}
	/// <summary>
	/// 좌우반전
	/// </summary>
	public int ReverseLeftRight {
		get {
			return mData.GameInfo.reverseleftright;
		}
		set {
			if( mData.GameInfo.reverseleftright != value ) {
				bDirty = true;
			}
			mData.GameInfo.reverseleftright = value;
		}
	}
	/// <summary>
	/// 왼손 모드
	/// </summary>
	public int LeftHandMode {
		get {
			return mData.GameInfo.leftHandMode;
		}
		set {
			if( mData.GameInfo.leftHandMode != value ) {
				bDirty = true;
			}
			mData.GameInfo.leftHandMode = value;
		}
	}
	/// <summary>
	/// 진동 사용 설정
	/// </summary>
	public int UseVibration {
		get {
			return mData.GameInfo.useVibration;
		}
		set {
			if( mData.GameInfo.useVibration != value ) {
				bDirty = true;
			}
			mData.GameInfo.useVibration = value;
		}
	}

	/// <summary>
	/// 자동 녹화 끄기 활성화 여부
	/// </summary>
    public bool AutoRecordOff
    {
		get {
			return mData.GameInfo.preventRecord;
		}
		set {
			if( mData.GameInfo.preventRecord != value ) {
				bDirty = true;
			}
			mData.GameInfo.preventRecord = value;
		}
	}

	/// <summary>
	/// 에임 밸런스를 설정합니다.
	/// </summary>
	public float AimBalance {
		get {
			return mData.GameInfo.aimBalance;
		}
		set {
			if (mData.GameInfo.aimBalance != value) {
				bDirty = true;
			}
			mData.GameInfo.aimBalance = value;
		}
	}

	/// <summary>
	/// 낮은 성능 설정 여부.
	/// </summary>
	public bool IsLowRender { get; set; }

	/// <summary>
	/// A changed value is written straight to the file without pushing to Android. An unchanged
	/// value neither marks the data dirty nor saves.
	/// </summary>
	public int RecentRecordVersion {
		get {
			return mData.RecordVersion;
		}
		set {
			if( mData.RecordVersion != value ) {
				bDirty = true;
				mData.RecordVersion = value;
				// 자주 바뀌는것으로 판단하여 바로 저장한다.
				Save( false, false );
			}
		}
	}

	/// <summary>
	/// With the test flag set, IsKorea comes from the test flag. Otherwise Country must already be
	/// non-null.
	/// </summary>
	public void SetKakaoTest(bool _isKakaoTest, bool _isKakaoTestKorea) {
		IsKakaoTest = _isKakaoTest;
		isKakaoTestKorea = _isKakaoTestKorea;

		if( IsKakaoTest ) {
			IsKorea = isKakaoTestKorea;
		} else {
			IsKorea = Country.Equals( "KR" );
		}
	}


	/// <summary>
	/// Load must run first because every property reads mData. The aspect must be set before
	/// ScreenSetting, and Language must be normalised before FontSetting.
	/// </summary>
	public void Awake()
	{
		Load();
		IsLowRender = false;
		aspect = Screen.height / ( float )Screen.width;

		LocalSwitch.Initialize( Language, mData.ConfirmLang );
		// Replaces the stored code with the locale LocalSwitch settled on. This marks the data
		// dirty only if it differs.
		Language = LocalSwitch.CurLocal.ToString();
		ScreenSetting();

		// Saves only if the country changed. That save also writes the earlier Language change,
		// but it does not push.
		CountrySetting();
		FontSetting();
		PushSetting();
		AimBalanceSetting();
	}

	/// <summary>
	/// Drops quality and vibration and reapplies the screen. Nothing is saved here.
	/// </summary>
	public void LowSetting() {
		IsLowRender = true;
		Quality = 0;
		UseVibration = 0;

		ScreenSetting();
	}

	/// <summary>
	/// Quality 0 uses the low width, 1 the target width, and anything else the original screen
	/// size. Shadows follow the quality.
	/// </summary>
	public void ScreenSetting()
	{
		if (Quality == 0)
		{
			int height = (int)(LowResolutionWidth * aspect);
			Screen.SetResolution(LowResolutionWidth, height, true);
			Singleton<ShadowManager>.Instance.SetShadowTypeAll(ShadowManager.ShadowControlType.BlobShadow);
		}
		else if (Quality == 1)
		{
			// 원래 해상도와 다르거나 목표 해상도보다 크면 목표 해상도로 맞춘다.
			Vector2 oriSize = UnitySingletonPersistent<GameManager>.Instance.OriScreenSize;
			// Resizes when the width differs from the original or exceeds the target. An already
			// fitting width is kept.
			if( Screen.width != (int)oriSize.x || Screen.width > TargetResolutionWidth ) {
				int height = ( int )( TargetResolutionWidth * aspect );
				Screen.SetResolution( TargetResolutionWidth, height, true );
			}
			Singleton<ShadowManager>.Instance.SetShadowTypeAll(ShadowManager.ShadowControlType.BlobShadow);
		}
		else
		{
			// 최대치일때 원래 해상도인가 체크하고 원래 해상도가 아닐경우 돌려놓는다.
			Vector2 oriSize = UnitySingletonPersistent<GameManager>.Instance.OriScreenSize;
			// Returns before the shadow type is set, so an unchanged resolution keeps the current
			// shadows. ResetShadows applies them without resizing.
			if (Screen.width == (int)oriSize.x)
			{
				return;
			}
			Screen.SetResolution((int)oriSize.x, (int)oriSize.y, true);
			Singleton<ShadowManager>.Instance.SetShadowTypeAll(ShadowManager.ShadowControlType.RealShadow);
		}
	}

	/// <summary>
	/// 값을 읽어들입니다.
	/// </summary>
	public void Load()
	{
		// A missing file or a Version other than 4 falls back to reading with the second flag set,
		// then stamps Version 4. Any exception is swallowed and leaves mData as last assigned.
		try {
			string xml = CommonUtility.ReadFileString( OptionFile, false );
			mData = XmlLoader.Deserialize<OptionData>( xml );
			if( mData == null || mData.Version != 4 ) {
				xml = CommonUtility.ReadFileString( OptionFile, true );
				mData = XmlLoader.Deserialize<OptionData>( xml );
				mData.Version = 4;
			}
		} catch( Exception ) {

		}
	}
	/// <summary>
	/// 값을 파일에 저장합니다.
	/// </summary>
	public void Save( bool b_push = true, bool b_forcely = false ) {
		// By default a save also pushes the push options to Android. Callers inside this class
		// pass false.
		if( !bDirty && !b_forcely ) {
			return;
		}
		try {
			// Write failures are swallowed, so the caller gets no signal.
			XmlLoader.SaveXml<OptionData>( mData, OptionFile );
			if( b_push ) {
				PushSetting();
			}
		} catch( Exception ) {
		}
	}

	/// <summary>
	/// 폰트 정책을 세팅한다.
	/// </summary>
	private void FontSetting() {
		CurrentFont = LocalSwitch.GetFont( Language, true );
		LocaleConvertSimpleFontRefresher.Refresh();
	}

	/// <summary>
	/// 현재 폰트가 언어에 맞지 않으면 다시 세팅한다.
	/// </summary>
	public void FontReSetting(){
		string fontName = LocalSwitch.GetFontName( Language );
		// Reloads and refreshes only when no font is set or its name differs from the one for the
		// language.
		if( CurrentFont == null || !CurrentFont.name.Equals( fontName ) ) {
			CurrentFont = LocalSwitch.GetFont( Language, true );
			LocaleConvertSimpleFontRefresher.Refresh();
		}
	}

	/// <summary>
	/// 국가 코드를 세팅한다.
	/// </summary>
	public void CountrySetting()
	{
		// The app's country code overrides the stored one and is saved at once.
		var cou = AppConfig.GetCountryCode();
		if (Country != cou)
		{
			Country = cou;
			Save( false, false );
		}
		IsKorea = Country.Equals( "KR" );
	}

	/// <summary>
	/// 푸시 설정
	/// </summary>
	private void PushSetting() {
		// Sends the stored values, including ones changed since the last save.
		AndroidHelper.SetOption( "Push", mData.GameInfo.push );
		AndroidHelper.SetOption( "NightPush", mData.GameInfo.nightpush );
	}

	private void AimBalanceSetting() {
		// A stored 0 is read as unset, so an aim balance of exactly 0 never survives start-up. The
		// default is not saved here.
		if( AimBalance == 0 ) {
			AimBalance = -0.5f;
		}
	}

	/// <summary>
	/// Same shadow choice as ScreenSetting, without touching the resolution.
	/// </summary>
	public void ResetShadows() {
		if( Quality == 0 ) {
			Singleton<ShadowManager>.Instance.SetShadowTypeAll( ShadowManager.ShadowControlType.BlobShadow );
		} else if( Quality == 1 ) {
			Singleton<ShadowManager>.Instance.SetShadowTypeAll( ShadowManager.ShadowControlType.BlobShadow );
		} else {
			Singleton<ShadowManager>.Instance.SetShadowTypeAll( ShadowManager.ShadowControlType.RealShadow );
		}
	}
}
