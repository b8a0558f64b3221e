/*
 * Drives the asset-bundle patch flow as a state machine that runs one step per frame. Update
 * dispatches on patchState, and each step polls an asynchronous operation, moving on when it
 * finishes or setting Error and showing a retry popup when it fails. The flow fetches the server
 * patch list, loads the bundle manifest and works out which bundles are missing, then pauses in
 * WatingDownloadPatchFile until StartPathDownload resumes it. VersionCheck must run first, because
 * it loads localPatchData, which the check and download operations receive by reference. After the
 * download, the server version is kept in PlayerPrefs, a fixed set of bundles is preloaded and
 * patchInfo.xml is rewritten.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.Advertisements;
using PELVEDEX.AssetBundles;
using System;
using System.Collections;
using System.Collections.Generic;


public class PatchManager : UnitySingletonPersistent<PatchManager>
{
	public PatchData ServerPatchData
	{
		get
		{
			return this.serverPatchData;
		}
	}
	public bool IsPatchFileCheckComplete
	{
		get
		{
			return this.isPatchFileCheckComplete;
		}
	}
	public bool IsDownComplete
	{
		get
		{
			return this.isDownComplete;
		}
	}
	public bool IsDownloadSubmitComplete
	{
		get
		{
			return this.isDownloadSubmitComplete;
		}
	}
	public string Version
	{
		get
		{
			// The major part is fixed at 1, so curVersion 3 and curSubVersion 7 give "1.3.7".
			return string.Format("{0}.{1}.{2}", 1, this.curVersion, this.curSubVersion);
		}
	}

	public bool IsCompelete
	{
		get
		{
			// isStart is set only by StartPathDownload and cleared only at the end of PreloadFile,
			// so this is also true before any patch has started.
			return this.isStart == false;
		}
	}

	private static string getAssetBundleFolderPath()
	{
		return CommonUtility.CombineString(new object[] { Application.persistentDataPath, "/Patch/" });
	}


	/// <summary>
	/// With bSound true, a name "a.bank" maps to persistentDataPath + "/Patch/Sound/a.bank";
	/// otherwise it maps to persistentDataPath + "/Patch/a.bank".
	/// </summary>
	public static string GetAssetBundlePath(string assetName, bool bSound = false)
	{
		string fullPath = PatchManager.getAssetBundleFolderPath();
		if (true == bSound)
			fullPath = CommonUtility.CombineString(new object[] { fullPath, "Sound/", assetName });
		else
			fullPath = CommonUtility.CombineString(new object[] { fullPath, assetName });
		return fullPath;
	}


	/// <summary>
	/// Empties a folder but keeps the folder itself. Top-level files other than the two
	/// pending-data files are deleted, and every subdirectory is removed recursively, including any
	/// files with those names inside it. Each failed delete is ignored, so one locked entry does
	/// not stop the rest.
	/// </summary>
	static void deleteDirUnder(string a_dir)
	{
		DirectoryInfo localDi = new DirectoryInfo(a_dir);
		

		FileInfo[] fileInfos = localDi.GetFiles();

		for (int i = 0; i < fileInfos.Length; ++i)
		{
			try
			{
				if (fileInfos[i].Name.Equals(cnst_moyoPending))
					continue;

				if (fileInfos[i].Name.Equals(cnst_storePending))
					continue;

				fileInfos[i].Delete();
			}
			catch
			{
			}
		}
		

		DirectoryInfo[] dirInfos = localDi.GetDirectories();

		for (int i = 0; i < dirInfos.Length; ++i)
		{
			try
			{
				dirInfos[i].Delete(true);
			}
			catch
			{
			}
		}
	}

	/// <summary>
	/// These file names are kept at the top of the patch folder when RemoveDLS clears it.
	/// </summary>
	public const string cnst_moyoPending = "exciteDummy.bin";

	public const string cnst_storePending = "PendingPurchaseData.dat";

	
	/// <summary>
	/// Also deletes patchInfo.xml, since it sits at the top of the same folder.
	/// </summary>
	public static void RemoveDLS()
	{
		PatchManager.deleteDirUnder(PatchManager.getAssetBundleFolderPath());
	}


	/// <summary>
	/// Uses the same "1.x.y" format as Version, built from a server entry instead of the installed
	/// version.
	/// </summary>
	public string GetPatchVersion(PatchData.DownloadInfo info)
	{
		// 버전 정보를 가져온다.
		string version = string.Format("{0}.{1}.{2}", 1, info.Version, info.Subversion);
		return version;
	}


	/// <summary>
	/// Restores the last installed version from PlayerPrefs; both values stay 0 when no
	/// "PatchVersion" key exists. It then makes sure the Patch and Patch/Sound folders exist and
	/// loads localPatchData from patchInfo.xml. When the file is missing, a record with Version -1
	/// is used instead.
	/// </summary>
	public void VersionCheck()
	{
		string path = PatchManager.GetAssetBundlePath(PatchManager.patchFileName, false);
		string directoryName = System.IO.Path.GetDirectoryName(path);

		

		// 마지막 받은 패치 정보
		if (PlayerPrefs.HasKey("PatchVersion") == true)
		{
			curVersion = PlayerPrefs.GetInt("PatchVersion");
			curSubVersion = PlayerPrefs.GetInt("subVersion");
		}

		if(!System.IO.Directory.Exists(directoryName))
		{
			System.IO.Directory.CreateDirectory(directoryName);
		}

		if (!System.IO.Directory.Exists(directoryName + "/Sound"))
		{
			System.IO.Directory.CreateDirectory(directoryName + "/Sound");
		}

		// 파일 존재 여부 체크
		if (System.IO.File.Exists(path))
		{
			using (StreamReader sr = new StreamReader(path, System.Text.Encoding.UTF8))
			{
				localPatchData = XmlLoader.Deserialize<PatchSaveData>(sr.ReadToEnd());
				sr.Close();
			}
		}
		else
		{
			localPatchData = new PatchSaveData { Version = -1 };
		}
		
	}

	/// <summary>
	/// None and WatingDownloadPatchFile have no case, so the flow rests there until CheckFullBuild
	/// or StartPathDownload sets a new state. Error rests until TryReconnect restarts the flow.
	/// </summary>
	void Update()
	{
		switch (patchState)
		{
			case PatchState.CheckFullBuildCopy:
				CopyFullBuildAssetbundle();
				break;
			case PatchState.CopyFullBuildInProgress:
				break;
			case PatchState.DownloadPatchInfo:
				DownloadPatchInfo();  // 패치 파일을 다운로드 한다
				break;
			case PatchState.DownloadManifest:
				DownloadAssetBundleManifest(); // 에셋 번들 메니페스트 파일(assetbundle.manifest)을 다운로드 한다
				break;
			case PatchState.CheckPatchFiles:
				CheckPatchFile();
				break;
			case PatchState.DownloadLoadingImageBundle:
				DownloadLoadingImageBundle();
				break;
			case PatchState.DownloadAssetBundles:
				DownloadPatchFile();
				break;
			case PatchState.Done:
				OnDownComplete();
				break;
			case PatchState.Error:
				break;
			case PatchState.InProgressDownload:
				// do nothing
				break;
		}
	}


	// ==================================================================================================================
	// 패치 파일 체크
	//==================================================================================================================
	public void CheckFullBuild()
	{
		// Entry point of the patch flow. RetryPatchDownlad also calls it to restart the flow from
		// the beginning.
		patchState = PatchState.CheckFullBuildCopy;
	}

	private void CopyFullBuildAssetbundle()
	{
		// Moves straight on, so DownloadPatchInfo begins on the next frame.
		PatchFileCheck();
	}

	public void PatchFileCheck()
	{
		patchState = PatchState.DownloadPatchInfo;
	}


	// ==================================================================================================================
	// 패치 파일 다운로드
	//==================================================================================================================
	// 기존 패치내용을 확인한 후 패치파일(patchinfo.xml)을 다운로드 받고 XML 파일로 읽어서 저장한다.

	// 패치 파일 다운로드
	void DownloadPatchInfo()
	{
		string url = string.Empty;
		// The request is created once and kept in patchFileDownload, then polled on each later
		// frame until isDone.
		if (patchFileDownload == null)
		{		
			// 패치 파일 URL
			url = MigrationConfig.URL_PatchfileXml(MigrationConfig.MigrationEnum);
			patchFileDownload = new WWW(url);
		}

		// 다운로드가 끝나면
		if (patchFileDownload.isDone == true)
		{
			// 에러가 발생했는지 확인
			if (patchFileDownload.error != null)
			{
				// 실패 팝업 창을 띄운다.
				ShowRetryPopup();

				// 에러
				patchState = PatchState.Error;
				return;
			}
			else
			{
				// 패치 파일 저장
				serverPatchData = XmlLoader.Deserialize<PatchData>(patchFileDownload.text);
				// Disposing the request and setting the field to null lets a later run of this
				// step start a fresh download.
				patchFileDownload.Dispose();
				patchFileDownload = null;

				// 다음 단계로
				patchState = PatchState.DownloadManifest;
			}
		}
	}


	// ==================================================================================================================
	// 에셋 번들 메니페스트 파일 다운로드
	//==================================================================================================================
	void DownloadAssetBundleManifest()
	{
		// The operation is started once; later frames only poll manifestOperation. An error is
		// checked before IsDone, so an error takes priority over completion.
		if (manifestOperation == null)
		{
			// Fails when the server list has no entry for this platform. The base URL below uses
			// the current platform's folder.
			PatchData.DownloadInfo info = serverPatchData.Find(AssetBundleUtil.GetPlatformName());
			if (info == null)
			{
				ShowRetryPopup();
				patchState = PatchState.Error;
				return;
			}

			// Bundle URLs become the bundle address followed by "/" and the current platform name.
			AssetBundleManager.Instance.BaseDownloadingURL = string.Format("{0}/{1}", AppConfig.GetBundleAddress(), AssetBundleUtil.GetPlatformName());

			// 매니페스트 파일 다운로드 시작
			manifestOperation = AssetBundleManager.Instance.Initialize(serverPatchData);
		}

		// 에러 발생 여부 확인
		if (manifestOperation.Error != null)
		{
			// 패치 파일 다운로드 실패
			
			// 실패 팝업을 띄운다.
			ShowRetryPopup();

			// 에러
			patchState = PatchState.Error;
			return;
		}

		// manifest is initialized
		if (manifestOperation.IsDone() == true)
		{
			// 다음 단계로
			patchState = PatchState.CheckPatchFiles;
		}
	}

	void CheckPatchFile()
	{
		// localPatchData is passed by reference. The operation's NeedDownloadAssetBundles and
		// NeedDownloadBytes later feed CheckDiskSpaceForDownload and the download steps.
		if (patchCheckOperation == null)
		{
			// 다운로드할 번들 정보를 구한다.
			patchCheckOperation = AssetBundleManager.Instance.PatchCheckOperation(ref localPatchData);
		}

		// 에러 발생 여부 확인
		if (patchCheckOperation.Error != null)
		{
			// 패치 파일 다운로드 실패

			// 실패 팝업을 띄운다.
			ShowRetryPopup();

			// 에러
			patchState = PatchState.Error;
			return;
		}

		if (patchCheckOperation.IsDone() == true)
		{
			// Update has no case for this state, so the flow waits here. RetryPatchDownlad polls
			// isPatchFileCheckComplete to learn when the check has finished.
			patchState = PatchState.WatingDownloadPatchFile;
			isPatchFileCheckComplete = true;
		}
	}


	// ==================================================================================================================
	// 패치 파일 다운로드
	//==================================================================================================================
	void StartDownloadPatchFiles()
	{
		patchState = PatchState.DownloadLoadingImageBundle;
	}

	// 로딩 배경 이미지가 포함된 에셋번들은 먼저 다운로드 받고 로딩 뷰어로 로딩바 이미지가 진행되도록 한다.
	void DownloadLoadingImageBundle()
	{
		// The same patchOperation carries on into DownloadPatchFile, which creates its own only if
		// this field is still null.
		if (patchOperation == null)
		{
			// 패치 파일 다운로드
			patchOperation = AssetBundleManager.Instance.PatchOperation(patchCheckOperation.NeedDownloadAssetBundles, ref localPatchData);
		}

		// 다운로딩 중 에러 발생 여부 확인
		if (patchOperation.Error == null)
		{
			// 로딩 이미지 에셋번들이 있는 경우
			if (patchOperation.HasPatchImage)
			{
				// 먼저 다운로드 되었는지 확인한다.
				if (patchOperation.IsDownloadedLoadingImageBundle == false)
				{
					// 아직 다운로드 전이면 hold됨
					return;
				}

				// Both branches start the slide and set progress to 0.1. The only difference is
				// that an existing loading-image bundle must finish downloading first.
				MainStorage.BattleLoadingViewer.SlideStart();
				LoadingViewerUtil.SetLoadingProgress(0.1f, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_2));
			}
			else
			{
				MainStorage.BattleLoadingViewer.SlideStart();
				LoadingViewerUtil.SetLoadingProgress(0.1f, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_2));
			}

			patchState = PatchState.DownloadAssetBundles;
		}
		else
		{
			ShowRetryPopup();
			patchState = PatchState.Error;
		}
	}


	void DownloadPatchFile()
	{
		try
		{

			if (patchOperation == null)
			{
				// 패치 파일 다운로드
				patchOperation = AssetBundleManager.Instance.PatchOperation(patchCheckOperation.NeedDownloadAssetBundles, ref localPatchData);
			}

			// 다운로딩 중 에러 발생 여부 확인
			if (patchOperation.Error != null)
			{
				ShowRetryPopup();

				patchState = PatchState.Error;
				return;
			}

			// 다운로드가 전부 완료되었는지를 체크합니다.
			if (patchOperation.IsDone())
			{
				// On completion the label is refreshed once more, so the final count, for example
				// (12/12), shows before the state moves to Done.
				progressLabel = string.Format("{0} ({1}/{2}) ...  ", LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_2), patchOperation.CompletedDownloadCount, patchOperation.TotalCount);
				LoadingViewerUtil.SetLoadingProgress(patchOperation.Progress, progressLabel);

				Singleton<OptionInfo>.Instance.FontReSetting();

				// 다운로드가 완료되었습니다.
				patchState = PatchState.Done;
			}
			else
			{
				// 다운로드 진행률 텍스트 업데이트
				progressLabel = string.Format("{0} ({1}/{2}) ...  ", LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_2), patchOperation.CompletedDownloadCount, patchOperation.TotalCount);
				LoadingViewerUtil.SetLoadingProgress(patchOperation.Progress, progressLabel);
			}
		}
		catch (System.Exception)
		{
			var callstack = UnityEngine.StackTraceUtility.ExtractStackTrace();
			throw;
		}
	}

	private void ShowRetryPopup()
	{
		string _errorMessage = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(10); // 데이터 다운로드를 실패 했습니다.
		string _cancel = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(11); // 취소
		string _retry = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(12); // 재시도

		// DisconnectedOk quits the game and TryReconnect restarts the patch flow from its first
		// step.
		reconnectPopup = LoadingViewerUtil.ShowReconnect(true);
		reconnectPopup.SetLabelMessage(_errorMessage, _retry, _cancel);
		reconnectPopup.SetAction(new EventDelegate(new EventDelegate.Callback(DisconnectedOk)), new EventDelegate(new EventDelegate.Callback(TryReconnect)));
	}

	/// <summary>
	/// Reads patchCheckOperation, so it may only be called after the patch check has completed.
	/// </summary>
	public void CheckDiskSpaceForDownload()
	{
		// The questions below are shown on the patch loading screen, so it must be up first.
		LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Patch);
		int available = DiskUtilWrapper.CheckAvailableSpace();
		long needSizeB = patchCheckOperation.NeedDownloadBytes;
		// Integer division rounds down at each step. For example, 52,428,800 bytes give 51,200 KB
		// and then 50 MB, and the 100 MB margin raises that to 150 before it is compared with the
		// value from CheckAvailableSpace.
		int needSizeKB = (int)(needSizeB / 1024);
		int needSizeMB = needSizeKB / 1024;
		needSizeMB += 100; // 압축 해제까지 고려한 메모리 전체 크기 얻어옴

		// 남은 디스크 용량 비교
		string yesText = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(5); // 예
		string msgText;
		string noText;
		// When space is short, the message's action is QuitGame and no download is agreed.
		if (needSizeMB > available)
		{
			msgText = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(8); //압축을 풀수 있는 공간이 부족합니다.
			noText  = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(3); // 아니오
			LoadingViewerUtil.ShowMessage(msgText, QuitGame, noText, yesText);
		}

		// 새로 다운로드를 해야할 경우만 팝업을 띄운다.
		else if (patchCheckOperation.NeedDownloadAssetBundles.Length == 0)
		{
			// 패치파일 다운로드 동의(다운로드해야할 파일이 없는 경우 동의로 처리함)
			OnAgreeDownloadPatchFiles();
		}
		else
		{
			// The message shows the bundle count and the size in KB, without the margin.
			msgText = string.Format(TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(7), 
				patchCheckOperation.NeedDownloadAssetBundles.Length, CommonUtility.formatBytes(needSizeKB));
			noText = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(4); // 아니오
			LoadingViewerUtil.ShowMessage(msgText, OnAgreeDownloadPatchFiles, noText, yesText);

		}
	}

	void OnAgreeDownloadPatchFiles()
	{
		// This only records consent. The download itself starts through StartPathDownload, or
		// through RetryPatchDownlad when it sees this flag.
		isDownloadSubmitComplete = true;

		UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.CdnDownloadOk, new string[0]);
	}


	/// <summary>
	/// Resumes the flow from WatingDownloadPatchFile by opening the patch loading screen and
	/// jumping to DownloadLoadingImageBundle.
	/// </summary>
	public void StartPathDownload()
	{
		isStart = true;
		LoadingViewerUtil.CreateLoadingByType(LoadingViewer.E_TYPE.Patch);
		LoadingViewerUtil.SetLoadingProgress(0, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_1)); 
		patchState = PatchState.DownloadLoadingImageBundle;
	}

	void OnDownComplete()
	{
		UnitySingletonPersistent<MarketingToolManager>.Instance.UserAction(MarketingBase.ActionName.CdnDownloadFinish, new string[0]);

		// Leaving Done at once stops Update from calling this method again on the next frame.
		// Clearing the operations lets a later run start each step fresh.
		patchState = PatchState.None;
		patchCheckOperation = null; 
		patchOperation = null;
		manifestOperation = null;
		patchFileDownload = null;
		isPatchFileCheckComplete = false;
		isDownloadSubmitComplete = false;
		
		if(serverPatchData!=null)
		{
			// These values are stored in PlayerPrefs so that VersionCheck can restore them on the
			// next launch.
			curVersion = serverPatchData.PatchVersion;
			curSubVersion = serverPatchData.SubVersion;
		
			PlayerPrefs.SetInt("PatchVersion", curVersion);
			PlayerPrefs.SetInt("subVersion", curSubVersion);
		}

		StartCoroutine(PreloadFile());
	}

	/// <summary>
	/// Starts a load for every name in preloadBundles, reports combined progress until all of them
	/// are done, then saves patchInfo.xml and closes the loading viewer.
	/// </summary>
	IEnumerator PreloadFile()
	{
		// 미리 캐싱해 두어야하는 에셋번들
		

		float progressRate = 1f / preloadBundles.Length;
		List<AssetBundleLoadOperationFull> listWorkingOperation = new List<AssetBundleLoadOperationFull>();
		LoadingViewerUtil.SetLoadingProgress(0f, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_4));
		// LoadAssetBundle
		for (int i = 0; i < preloadBundles.Length; i++)
		{
			string bundleName = preloadBundles[i];
			AssetBundleLoadOperationFull operation = AssetBundleManager.Instance.LoadAssetBundle(bundleName, true);
			listWorkingOperation.Add(operation);
		}

		// LoadAssetBundle Progress
		float prevProgress = 0f;
		int done_count = 0;
		int need_count = listWorkingOperation.Count;
		// Each pass recounts from zero. With 8 bundles each one is worth 0.125, so 3 finished
		// bundles plus one at half progress give 0.4375. The bar moves only when the total rises,
		// and the loop yields one frame while any load is unfinished.
		while (done_count < need_count)
		{
			float progress = 0f;
			done_count = 0;
			for (int i = 0; i < listWorkingOperation.Count; ++i)
			{
				if (listWorkingOperation[i].IsDone())
				{
					++done_count;
					progress += progressRate;
				}
				else
				{
					progress += (listWorkingOperation[i].Progress * progressRate);
				}
			}

			if (progress > prevProgress)
				LoadingViewerUtil.SetProgress(progress);

			if (done_count < need_count)
			{
				prevProgress = progress;
				yield return null;
			}
		}
		// patchInfo.xml is written only after every preload has finished.
		SaveInfo();
		LoadingViewerUtil.SetLoadingProgress(1f, LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.GAMEUPDATE_3));
		LoadingViewerUtil.CloseLoadingViewer();
		// Clearing isStart makes IsCompelete return true.
		isStart = false;
	}

	private void TryReconnect()
	{
		reconnectPopup.OnClose();

		// The loading slide restarts only if the image bundle had already arrived before the
		// failure.
		if (patchOperation != null && patchOperation.HasPatchImage && patchOperation.IsDownloadedLoadingImageBundle == true)
		{
			MainStorage.BattleLoadingViewer.SlideStart();
		}
		// Clearing the request and every operation makes each step's null check start over, since
		// the whole flow is run again from the beginning.
		patchFileDownload = null;
		manifestOperation = null;
		patchCheckOperation = null;
		patchOperation = null;
		isPatchFileCheckComplete = false;

		StartCoroutine(RetryPatchDownlad());
	}

	// 재시도로 들어오면 patchState가 다운로드를 진행하는 시점이 아닐수 있기 때문
	IEnumerator RetryPatchDownlad()
	{
		// Restarts from the first step, then waits until the patch check completes again.
		CheckFullBuild();
		yield return new WaitForSeconds(0.5f);
		while (isPatchFileCheckComplete == false)
			yield return null;

		// Downloading resumes only if the player had already agreed. Otherwise the flow stays in
		// WatingDownloadPatchFile until StartPathDownload is called.
		if (patchState == PatchState.WatingDownloadPatchFile && IsDownloadSubmitComplete)
		{
			patchState = PatchState.DownloadLoadingImageBundle;
		}		
	}

	void DisconnectedOk()
	{
		QuitGame();
	}

	public void QuitGame()
	{
		FmodAudioController.Instance.StopAllSound(false);
		Application.Quit();
	}

	/// <summary>
	/// Writes localPatchData, with the current versions and migration setting, over patchInfo.xml.
	/// Any exception is ignored.
	/// </summary>
	public void SaveInfo()
	{
		// localPatchData 정보를 갱신합니다.
		try
		{
			localPatchData.PatchVersion = curVersion;
			localPatchData.SubVersion = curSubVersion;

			// 마이그레이션 설정한 값을 저장함
			localPatchData.Migration = MigrationConfig.MigrationEnum.ToString();

			XmlSerializer serializer = new XmlSerializer(typeof(PatchSaveData));
			string path = GetAssetBundlePath(PatchManager.patchFileName, false);
			using (StreamWriter sw = new StreamWriter(path))
			{
				serializer.Serialize(sw, localPatchData);
			}
		}
		catch (Exception)
		{
		}
	}

	/// <summary>
	/// Handles each bundle whose name contains "locale_" but not "ko". The file is deleted and the
	/// entry removed from localPatchData only if the file exists, but the bundle is unloaded either
	/// way, and patchInfo.xml is saved at the end.
	/// </summary>
	public void RemoveLocaleAssetFile()
	{
		for (int i = 0; i < localPatchData.BundleList.Count; ++i)
		{
			if (localPatchData.BundleList[i].Name.IndexOf("locale_") > -1)
			{
				if (localPatchData.BundleList[i].Name.IndexOf("ko") > -1) continue;

				var assetName = localPatchData.BundleList[i].Name;
				string path = GetAssetBundlePath(assetName, false);
				if (File.Exists(path) == true)
				{
					File.Delete(path);
					// localPatchData에서도 지워준다.
					localPatchData.Remove(assetName);
				}

				// 해당 에셋번들을 unload시킴
				ResourceLoader.UnloadBundle(assetName, DeleteMode.Immidiate);
			}
		}

		// patchinfo.xml 파일에 변경 사항을 저장한다.
		SaveInfo();
	}

	/// <summary>
	/// Polls the locale download once per frame. On error it shows a notice whose OK button runs
	/// callback, then stops. On success it runs callback directly, if callback is not null.
	/// </summary>
	public IEnumerator DownLocaleAssetFile(Action callback)
	{
		 var operation = AssetBundleManager.Instance.LocalePatchOperation(ref localPatchData);
		// A failed download ends the wait with the patch's failure message (the retry popup needs
		// the loading viewer, which the lobby has closed); the callback then runs from its OK.
		while (operation.IsDone() == false)
		{
			if (operation.Error != null)
			{
				Singleton<UIManager>.I.ShowLabelOnlyPopup(LocalSwitch.GetLocalSystemMassage(SYSTEM_MESSAGE.NOTICE), TextTableSystem.Instance.uiTextMessageTable.GetUIMessage(10), E_BUTTONSTYLE.BUTTON_SYSTEM, E_LABELSTYLE.LABEL_ONLY, callback);
				yield break;
			}
			yield return null;
		}

		if(callback!=null) callback();
	}


	/// <summary>
	/// The values are listed in the order the flow passes through them, and Update dispatches on
	/// them.
	/// </summary>
	private enum PatchState
	{
		None,

		// 로컬에 파일 카피 체크
		CheckFullBuildCopy,
		// 로컬에 파일 카피 진행중
		CopyFullBuildInProgress,

		// 패치 파일 다운로드
		DownloadPatchInfo,
		// 에셋 번들 메니페스트 파일 다운로드
		DownloadManifest,
		// 받아야할 번들 정보를 구함
		CheckPatchFiles,
		// 패치파일 체크 완료, 다운로드 수락 시까지 대기
		WatingDownloadPatchFile,
		// 패치 에셋 번들 다운로드
		DownloadLoadingImageBundle,
		DownloadAssetBundles,

		// 완료
		Done,
		// 에러
		Error,

		InProgressDownload,
	};

	
	
	/// <summary>
	/// patchState drives Update. The three operation fields and patchFileDownload hold the step in
	/// progress and are set to null to restart it.
	/// </summary>
	private PatchState patchState = PatchState.None;
	private const string patchFileName = "patchInfo.xml";
	private AssetBundleLoadManifestOperation manifestOperation;
	private AssetBundlePatchCheckOperation patchCheckOperation;
	private AssetBundlePatchOperation patchOperation;
	private WWW patchFileDownload;
	private bool isStart = false;
	private PatchData serverPatchData;
	private PatchSaveData localPatchData;
	
	private const int patchVersion = 1;
	private int curVersion;
	private int curSubVersion;

	private bool isDownComplete = false;
	private bool isPatchFileCheckComplete = false;
	private bool isDownloadSubmitComplete = false;

	private string progressLabel;
	private int prevDownloadCompleteCount = 0;
	/// <summary>
	/// PreloadFile loads these bundles after a patch; the number of entries sets each bundle's
	/// share of the progress bar.
	/// </summary>
	readonly string[] preloadBundles = 
		new string[] { 
			"commonui.assetbundle", 
			"newui.assetbundle", 
			"image.assetbundle", 
			"armorhn.assetbundle", 
			"armorhs.assetbundle", 
			"vehiclevh.assetbundle", 
			"character.assetbundle", 
			"localefont.assetbundle" };

	Popup_ReconnectPopup reconnectPopup;
	public object CommonPopUpType { get; private set; }
	public bool IsCopyFullBuildEntered { get; private set; }
}
