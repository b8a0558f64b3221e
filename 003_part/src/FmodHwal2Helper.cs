/*
 * Resolves FMOD bank names to file paths, loads and unloads banks through the FMODUnity studio
 * system, and starts event instances. Master and title banks are read out of the packaged Android
 * archive and copied to persistent storage so they can be loaded from a plain file. All other
 * banks are expected under the persistent Patch/Sound folder. The bank list comes from a text
 * asset in Resources, split into non-empty lines. LoadBank adds the ".bank" suffix and resolves
 * the path through GetBankFilePathForm before loading, and its bank is later given to UnloadBank
 * by reference.
 */
using System;
using System.Collections.Generic;
using System.IO;
using FMODUnity;
using UnityEngine;
using UnityEngine.UI;

public static class FmodHwal2Helper
	{
		public const bool UseFmod = true;
		
		public const string bankListName = "FMOD_bank_list";
		public const string bankTextName = "FMOD_bank_list.txt";

		public static string StreamingAssetsFolder
		{
			get
			{
                string folder = string.Empty;
				folder = "jar:file://" + Application.dataPath + "!/assets" + "/Sound";			//Android
				return folder;
			}
		}
		
		public static string AssetBundlesFolder
		{
			get
			{
				string folder = string.Empty;
                folder = Application.persistentDataPath + "/Patch";
				folder += "/Sound";			
				return folder;				
			}
		}

		public static FMOD.Studio.System SoundSystem
		{
			get
			{
				return RuntimeManager.StudioSystem;
			}
		}

		public static string GetBankFilePathForm(string bankName)
		{
			string bankPath = string.Empty;

			// A name starting with "Master_" or containing "_Title" anywhere takes this branch;
			// for example "Master_Strings.bank" is copied out of the archive, while "Battle.bank"
			// goes to the patch folder.
			if (bankName.StartsWith("Master_") || bankName.IndexOf("_Title") > -1)				//Master
			{
				bankPath = StreamingAssetsFolder + "/" + bankName;
				string targetPath = Application.persistentDataPath + "/" + bankName;

				// Size stays 0 when no copy exists yet, so any non-empty download differs from it
				// and gets written.
				long size = 0;
				if (File.Exists(targetPath))
				{
					using (FileStream stream = new FileStream(targetPath, FileMode.Open, FileAccess.Read))
					{
						size = stream.Length;		
					}						
				}
				
				WWW www = new WWW(bankPath);		//JAR 스트림 읽기
				// The loop blocks the calling thread until the request finishes, because the bytes
				// are needed before the path is returned.
				while(!www.isDone)						//생 바이트 데이터 안쓰면 jar에서 스트림 읽을 수 없다.
				{
					
				}
		
				if( !string.IsNullOrEmpty(www.error) )
				{
					UnityEngine.Debug.LogError("### WWW ERROR IN DATA STREAM:" + www.error);
				}
				
				// The stored copy is compared by length only and is rewritten only after a
				// successful read.
				if (string.IsNullOrEmpty(www.error) && size != www.bytes.Length)
					File.WriteAllBytes(targetPath, www.bytes);
 
				// The persistent path is returned even when the read failed, so loading then
				// relies on whatever copy is already there.
				bankPath = targetPath;
			}
			else
			{
				bankPath = AssetBundlesFolder + "/" + bankName;			//에셋번들
			}
			
			return bankPath;
		}
		
		public static List<string> GetBankList()
        {
			string[] fileLists = null;
			List<string> bankList = new List<string>();			//파일 리스트 업
			
			fileLists = ReadFileLines(bankTextName);
			bankList.AddRange(fileLists);	
			
			return bankList;
        }

		public static void SaveBankListText()
        {
            // Application.dataPath points at the project's Assets folder in the editor, so this
            // rewrites the same Resources list that ReadFileLines loads, now without blank lines
            // or carriage returns.
            string path = Application.dataPath + "/Resources/FMOD_bank_list.txt";
        
            List<string> fileList = GetBankList();
			if (File.Exists(path))
			{
				File.Delete(path);
				
				if (File.Exists(path))
				{
					File.Delete(path);	
				}
			}

			using (StreamWriter sw = File.CreateText(path))
			{
				for (int i = 0; i < fileList.Count; i++)
				{
					sw.WriteLine(fileList[i]);	
				}
				
			}
		}

		public static string[] ReadFileLines(string fileName)
		{
			// The resource named by bankListName is loaded whatever fileName is; a missing asset
			// yields an empty array.
			var fileAsset = ( Resources.Load(bankListName) as TextAsset );
			if (fileAsset == null)
				return new string[0];

			string tempLine;
			// Splitting on '\n' and then stripping '\r' handles both line endings; "A\r\nB\n"
			// gives "A" and "B".
			string[] lines = fileAsset.text.Split( new char[] { '\n'} );
			List<string> list = new List<string>();

			for (int i = 0; i < lines.Length; ++i)
			{
				tempLine = lines[i].Replace("\r", string.Empty);
				if (StringUtilEx.IsNullOrEmpty(tempLine))
					continue;

				list.Add(tempLine);
			}

			return list.ToArray();
		}
		
        public static void CopySave(string path, string sourcePath, string fileName)
        {
			// A source containing "://" is re-addressed inside the archive under assets/fileName.
			// Otherwise an existing local file is copied with overwrite, and a missing one is
			// skipped.
			if (sourcePath.Contains("://"))
			{
				sourcePath = "jar:file://" + Application.dataPath + "!/assets/" + fileName;
				WWW www = new WWW(sourcePath);
				while(!www.isDone)						//생 바이트 데이터 안쓰면 jar에서 스트림 읽을 수 없다.
				{

				}
				
				File.WriteAllBytes(path, www.bytes);
			}
			else if(File.Exists(sourcePath))
			{
				File.Copy(sourcePath, path, true);
			}
        }
		
#region # Load Bank

		//Load
		public static bool LoadBank(string bankName, out FMOD.Studio.Bank bank)
        {
			bank = null;
			if (StringUtilEx.IsNullOrEmpty(bankName))
				return false;
			
			string tempBankName = bankName;
			// "Battle" becomes "Battle.bank", and an already suffixed name is kept.
			if (!tempBankName.EndsWith(".bank"))	
				tempBankName += ".bank";

			string bankPath = GetBankFilePathForm(tempBankName);		// 전체 경로


			FMOD.RESULT result;
			result = RuntimeManager.StudioSystem.loadBankFile(bankPath, FMOD.Studio.LOAD_BANK_FLAGS.NORMAL, out bank);
			
			// FMOD fills the out bank, and any result other than OK makes this return false.
			if (result != FMOD.RESULT.OK)
				return false;

			return true;
		}

		public static void UnloadBank(ref FMOD.Studio.Bank bank)
        {
			if (bank != null)
			{
				bank.unload();
				// Nulling the caller's reference means a second call does nothing.
				bank = null;
			}
        }

		public static string ConvertBankName(string bankName)
        {
			string tempBankName = bankName; //Master_String
			
			// Replace removes every ".bank" occurrence, not just the suffix.
			if (tempBankName.EndsWith(".bank"))	
				tempBankName = tempBankName.Replace(".bank", string.Empty);

			return tempBankName;
        }
#endregion		

		public static FMOD.Studio.EventInstance CreateInstance(string assetGUID)
        {
			return RuntimeManager.CreateInstance(assetGUID);
        }

		public static FMOD.Studio.EventInstance Play(string guid, float volume, float paramValue, Vector3 position, string eventName)
		{
			// An empty guid returns null without creating an instance.
			if (StringUtilEx.IsNullOrEmpty(guid))
				return null;
			
			FMOD.Studio.EventInstance instance = RuntimeManager.CreateInstance(guid);
			if (instance == null)
			{
				FmodLogError("Not Found Sound Name : {0}", eventName);
			}
			else
			{
				FmodLog("Play Sound : {0}", eventName);

				instance.set3DAttributes(FMODUnity.RuntimeUtils.To3DAttributes(position));
				// Only the event's first parameter, index 0, receives paramValue.
				instance.setParameterValueByIndex(0, paramValue);
				instance.setVolume(volume);
				instance.start();
			}
			
			return instance;
		}
		
		public static void UnloadAll()
        {			
			// unloadAll is skipped while the runtime manager is quitting.
			if (!RuntimeManager.IsQuitting)
				SoundSystem.unloadAll();
        }

		public static void ReleaseSoundSystem()
        {
			RuntimeManager.Release();
        }

		public static void FmodLog(object msg, params object[] args)
        {
        }

		public static void FmodLogError(object msg, params object[] args)
		{
		}

	}
