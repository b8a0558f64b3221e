/*
 * Loads game data tables out of asset bundles. LoadData runs the steps in order. VersionCheck
 * downloads the tableinfo bundle, which lists the tables, maps each table to a data bundle and
 * gives each bundle's CRC. FileLoadTableinfoAndDatabase reads that bundle (or its copy on disk),
 * downloads each data bundle once, writes it under persistentDataPath and opens every needed
 * bundle. LoadTableData passes each table's text to a matching LoadFromCSV_ method on
 * l_TableLoaderHelper and builds message and item dictionaries, then UnLoadAssetBundles releases
 * the bundles. DoVerify separately runs the registered verifier checks through
 * ThreadUtil.InvokeNew.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

public class l_TableLoader
{
    /// <summary>
    /// Bytes of the last successful tableinfo download; null makes FileLoadTableinfoData read the
    /// copy on disk instead.
    /// </summary>
    private byte[] DownloadedTableInfoBuffer;
    /// <summary>
    /// Bundles opened by FileLoadDatabaseFromTableinfos, keyed by bundle name, kept open until
    /// UnLoadAssetBundles because LoadTableData reads assets from them.
    /// </summary>
    private Dictionary<string, AssetBundle> AssetBundleDic = new Dictionary<string, AssetBundle>();
    /// <summary>
    /// Raw bytes of bundles downloaded in this pass, keyed by bundle name; also stops a shared
    /// bundle from being downloaded twice.
    /// </summary>
    private Dictionary<string, byte[]> DownloadedAssetBundleList = new Dictionary<string, byte[]>();

    /// <summary>
    /// Filled from the tableinfo CSV without clearing first; its order sets the order of download,
    /// opening and parsing.
    /// </summary>
    public List<string> TableList = new List<string>();

    // TableName -> "l_Table", AssetBundleName -> "/x/y/z/l_Tables.bundle"
    private Dictionary<string, string> AssetBundleMappingDic = new Dictionary<string, string>();
    /// <summary>
    /// Bundle name to CRC value. Like the mapping above it is filled with Add, so parsing a second
    /// tableinfo on the same instance throws on duplicate keys.
    /// </summary>
    private Dictionary<string, int> AssetBundleVersionDic = new Dictionary<string, int>();
    private bool needUpdate = true;
    

    /// <summary>
    /// Checks run in list order by DoVerify; each returns false to report a failure.
    /// </summary>
    public static List<Func<bool>> TableVerifiers = new List<Func<bool>>();

    // Table Load 관련
    private static Dictionary<string,MethodInfo> miDic = null;

    public l_TableLoader()
    {
    }

    public static void DoVerify (Action<string> end, bool a_blocking = false)
    {
        // done is written from inside the delegate passed to InvokeNew and read here, hence the
        // Volatile calls.
        bool done = false;
        ThreadUtil.InvokeNew (() => {
            string result = null;
            int it = 0;
            foreach (var verifier in TableVerifiers) {
                if (verifier()==false) {
                    // Result names the first failing check by its index: if checks 0 and 1 pass
                    // and check 2 fails, end receives tb2. When all pass, end receives null.
                    result = "tb"+it.ToString();
                    break;
                }
                // Sleep(0) gives up the time slice before incrementing when the index is 0, 16, 32
                // and so on, that is once per sixteen checks.
                if ((it++&0x0f)==0) System.Threading.Thread.Sleep(0);
            }
            end(result);
            System.Threading.Volatile.Write(ref done, true);
        });
        // In blocking mode the caller waits until end has returned and done is set.
        if (a_blocking) while (!System.Threading.Volatile.Read(ref done)) System.Threading.Thread.Sleep(0);
    }

    // Public Methods 호출
    //-------------------------------------------------------
    public IEnumerator LoadData(MonoBehaviour listener, string a_tableinfoUrl)
    {
        // VersionCheck fetches the same URL, so when it succeeds the next step finds the buffer
        // filled and skips its own download.
        yield return listener.StartCoroutine(VersionCheck (a_tableinfoUrl));
        yield return listener.StartCoroutine(FileLoadTableinfoAndDatabase(listener, a_tableinfoUrl));

        yield return listener.StartCoroutine(LoadTableData());
        // Runs after parsing, so the table data is already copied out of the bundles.
        UnLoadAssetBundles();

    }
    //-------------------------------------------------------
    // Public Methods 호출

    public IEnumerator FileLoadTableinfoAndDatabase(MonoBehaviour listener, string a_tableinfoUrl)
	{
        // Only reached with a null buffer when VersionCheck failed or was not run; this retries
        // the download once.
        if (DownloadedTableInfoBuffer == null)
        {
            yield return listener.StartCoroutine(WWWTableinfoBundle(a_tableinfoUrl));
        }
		// 새로운 tableinfo 를 받았거나 이전의 tableinfo 를 받았거나를 분기처리하는 곳
		FileLoadTableinfoData();

		// Cleared once parsed so a later call does not reuse stale tableinfo bytes.
		DownloadedTableInfoBuffer = null;
		yield return listener.StartCoroutine(WWWTableDatabaseBundleList(listener));
		FileLoadDatabaseFromTableinfos();
		// The bundles have already been created from these bytes.
		DownloadedAssetBundleList.Clear();
		
    }

    /// <summary>
    /// Applies local overrides to every listed table; the rows have to be loaded first, since
    /// LocalChangeLoader edits existing rows.
    /// </summary>
    public void LoadFromLocalChange()
    {
        foreach (string each in TableList)
        {
            LocalChangeLoader.LoadLocalChange(each);
        }
    }

	public void UnLoadAssetBundles()
	{
		foreach (AssetBundle assetBundle in AssetBundleDic.Values)
		{
			// Unload(false) frees the bundle but keeps assets already loaded from it.
			assetBundle.Unload(false);
		}

		AssetBundleDic.Clear();
		DownloadedAssetBundleList.Clear();
		DownloadedTableInfoBuffer = null;
	}

    public IEnumerator VersionCheck(string versionUrl)
    {
        // Cleared first so a failed request leaves no old bytes behind.
        DownloadedTableInfoBuffer = null;

        using (WWW www = new WWW(versionUrl))
        {
            yield return www;

            // The popup is shown but the coroutine still ends normally, so LoadData goes on to the
            // next step.
            if (www.error != null)
            {
                ShowNetworkErrorPopup();
                needUpdate = false;
                yield break;
            }

            DownloadedTableInfoBuffer = www.bytes;

            needUpdate = false;
            yield break;
        }
    }

	private void FileLoadTableinfoData()
	{
		byte[] data = null;

		// Prefer freshly downloaded bytes; otherwise fall back to the file on disk.
		if (DownloadedTableInfoBuffer != null)
		{
			data = DownloadedTableInfoBuffer;
		}
			
		// 이 곳에 왔다는 것은 이전에 다운로드 실패했거나, 재방문했거나를 뜻한다.
		if (data == null)
		{
			string tableinfiBundlePath = MigrationConfig.GetTableinfoBundlePath(MigrationConfig.MigrationEnum);
			if (File.Exists(tableinfiBundlePath) == false)
			{
				// Neither a download nor a local copy exists, so loading cannot continue.
				throw new Exception("Both Web & Local AssetBundles are not available");
			}
			
			data = ReadFromFile(tableinfiBundlePath);
		}

		AssetBundle metaBundle = AssetBundle.LoadFromMemory(data);
		LoadMetaCollection(metaBundle);
		// The three text assets have been copied into TableList and the dictionaries, so the
		// bundle can go.
		metaBundle.Unload(false);
	}

	private byte[] ReadFromFile(string filePath)
	{
		using (FileStream fs = new FileStream(filePath, FileMode.Open))
		{
			// The whole file is read into one array sized from the stream length.
			byte[] binaryData = new byte[fs.Length];
			fs.Read(binaryData, 0, (int)fs.Length);
			return binaryData;
		}
	}

    private IEnumerator WWWTableinfoBundle(string metaUrl)
    {
        using (WWW www = new WWW(metaUrl))
        {
            yield return www;
            if (www.error != null)
            {
                ShowNetworkErrorPopup();
                yield break;
            }

            byte[] buf = www.bytes;
            // Copied into a new array owned by this loader.
            DownloadedTableInfoBuffer = new byte[buf.Length];
            Array.Copy(buf, DownloadedTableInfoBuffer, buf.Length);
        }
    }

    /// <summary>
    /// Creates the target folder if needed, then writes the whole buffer, creating the file or
    /// overwriting an existing one.
    /// </summary>
    private static void CreateFileFromBytes(byte[] buffer, string targetPath, string targetFolder)
    {
        if (!Directory.Exists(targetFolder))
        {
            Directory.CreateDirectory(targetFolder);
        }

        if (!File.Exists(targetPath))
        {
            using (FileStream fs = File.Create(targetPath))
            {
                fs.Write(buffer, 0, buffer.Length);
            }
        }
        else
        {
            File.WriteAllBytes(targetPath, buffer);
        }
    }

    private void LoadMetaCollection(AssetBundle assetBundle)
    {
        const string TableInfoKey = "l_TableInfo";
        const string AssetBundleMappingKey = "l_AssetBundleMapping";
        const string AssetBundleVersionKey = "l_AssetBundleVersion";
        // A missing asset makes the as cast yield null, and reading .text below then throws
        // NullReferenceException.
        TextAsset myTableInfo = assetBundle.LoadAsset(TableInfoKey) as TextAsset;
        TextAsset myAssetBundleMapping = assetBundle.LoadAsset(AssetBundleMappingKey) as TextAsset;
        TextAsset myAssetBundleVersion = assetBundle.LoadAsset(AssetBundleVersionKey) as TextAsset;

        PopulateTableList(myTableInfo.text);
        PopulateAssetBundleMappingDic(myAssetBundleMapping.text);
        PopulateAssetBundleVersionDic(myAssetBundleVersion.text);
    }

    private void PopulateTableList(string csvString)
    {
        CSVReader TableInfoCSV = new CSVReader(csvString);
        foreach (var row in TableInfoCSV.Rows)
        {
            // Each CSV row adds one table name; repeated names are added again.
            string tableName = row["TableName"];
            TableList.Add(tableName);
        }
    }

    private void PopulateAssetBundleMappingDic(string csvString)
    {
        CSVReader AssetBundleMappingCSV = new CSVReader(csvString);
        foreach (var row in AssetBundleMappingCSV.Rows)
        {
            string tableName = row["TableName"];
            string assetBundleName = row["AssetBundleName"];
            // Add throws ArgumentException when a table name appears twice.
            AssetBundleMappingDic.Add(tableName, assetBundleName);
        }
    }

    private void PopulateAssetBundleVersionDic(string csvString)
    {
        CSVReader AssetBundleVersionCSV = new CSVReader(csvString);
        foreach (var row in AssetBundleVersionCSV.Rows)
        {
            string assetBundleName = row["AssetBundleName"];
            
            int version = 0;
            string versionString;
            // CSV rows become stored versions this way: no Crc column gives 0, Crc 0 is stored as
            // 1, and Crc 123 stays 123. Non-numeric text throws FormatException, and a value above
            // int.MaxValue throws OverflowException.
            if (row.TryGetValue("Crc", out versionString))
            {
                version = Convert.ToInt32(versionString);
                if (version==0) version = 1;
            }

            AssetBundleVersionDic.Add(assetBundleName, version);
        }
    }
	
    private IEnumerator WWWTableDatabaseBundleList(MonoBehaviour listener)
    {
        foreach (string tableName in TableList)
        {
            // A table missing from the mapping, or a bundle missing from the CRC map, throws
            // KeyNotFoundException.
            string assetBundleName = AssetBundleMappingDic[tableName];
            int version = AssetBundleVersionDic[assetBundleName];

            // Several tables can share one bundle, and it is downloaded only once.
            if (DownloadedAssetBundleList.ContainsKey(assetBundleName)) continue;

            yield return listener.StartCoroutine(WWWTableDatabaseBundle(assetBundleName, version));
        }
    }
	
	private static bool IsInsideFolder(string targetPath, string folder)
	{
		// The trailing separator keeps sibling folders out: with folder base/Android,
		// base/Android2/x.bundle does not match, while base/Android/x.bundle does. The comparison
		// is ordinal and so case-sensitive.
		string fullFolder = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
		string fullPath = Path.GetFullPath(targetPath);
		return fullPath.StartsWith(fullFolder, StringComparison.Ordinal);
	}

	/// <summary>
	/// Makes sure the tableinfo folder exists before a bundle file is written into it, then reports
	/// whether the file is already there.
	/// </summary>
	private bool checkABundleExistWithMakeDir(string targetPath)
	{
		// 폴더가 없으면 만들어준다.
		string tableinfoFolder = MigrationConfig.GetTableinfoFolder(MigrationConfig.MigrationEnum);
		if (!Directory.Exists(tableinfoFolder))
		{
			Directory.CreateDirectory(tableinfoFolder);
		}

		return File.Exists(targetPath);
	}
	
    private IEnumerator WWWTableDatabaseBundle(string assetBundleName, int version)
    {
        
		string dataBundleUrl = MigrationConfig.URL_TableDatabaseBundle(MigrationConfig.MigrationEnum, assetBundleName);

        using (WWW www = new WWW(dataBundleUrl))
        {
            yield return www;

            // On failure nothing is stored, so FileLoadDatabaseFromTableinfos later falls back to
            // the bundle file on disk.
            if (www.error != null || www.assetBundle == null)
            {
                ShowNetworkErrorPopup();
                yield break;
            }

            AssetBundle wwwbundle = www.assetBundle;
            byte[] data = www.bytes;
            string targetPath = MigrationConfig.GetDataFilePath(MigrationConfig.MigrationEnum, assetBundleName);

            // The file is written only when the path resolves inside the tableinfo folder; the
            // bytes are still kept in memory either way.
            if (IsInsideFolder(targetPath, MigrationConfig.GetTableinfoFolder(MigrationConfig.MigrationEnum)))
            {
                if (checkABundleExistWithMakeDir(targetPath))
                {
                    File.WriteAllBytes(targetPath, data);
                }
                else
                {
                    using (FileStream fs = File.Create(targetPath))
                    {
                        fs.Write(data, 0, data.Length);
                    }
                }
            }

            // A private copy of the bytes is kept for FileLoadDatabaseFromTableinfos to open with
            // LoadFromMemory.
            byte[] newData = new byte[data.Length];
            Array.Copy(data, newData, data.Length);

            DownloadedAssetBundleList.Add(assetBundleName, newData);
            // Unity refuses to load a bundle while another copy of the same bundle is loaded, so
            // this one is released before the bytes are opened again.
            wwwbundle.Unload(false);
        }
    }

	private void FileLoadDatabaseFromTableinfos()
	{
		foreach (string tableName in TableList)
		{
			string assetBundleName = AssetBundleMappingDic[tableName];
			int version = AssetBundleVersionDic[assetBundleName];

			// Several tables can map to one bundle; it is opened only once.
			if (AssetBundleDic.ContainsKey(assetBundleName)) continue;

			byte[] buf;
			if (DownloadedAssetBundleList.TryGetValue(assetBundleName, out buf) == false)
			{
				string bundlePath = MigrationConfig.GetDataFilePath(MigrationConfig.MigrationEnum, assetBundleName);
				// Bundle names that would resolve outside the tableinfo folder stop the load with
				// an exception instead of being read.
				if (!IsInsideFolder(bundlePath, MigrationConfig.GetTableinfoFolder(MigrationConfig.MigrationEnum)))
				{
					throw new Exception("Invalid AssetBundle name [" + assetBundleName + "]");
				}
				buf = ReadFromFile(bundlePath);
				
			}

			AssetBundle assetBundle = AssetBundle.LoadFromMemory(buf);
			AssetBundleDic.Add(assetBundleName, assetBundle);
		}
	}

	
    /// <summary>
    /// Same per-table parsing as LoadTableData, without progress updates or building dictionaries.
    /// </summary>
    private void LoadTableDataForTool()
    {
        foreach (string tableName in TableList)
        {
            string assetBundleName = AssetBundleMappingDic[tableName];
            AssetBundle assetBundle = AssetBundleDic[assetBundleName];
            LoadTableDataFromAssetBundle(tableName, assetBundle);
        }
    }

    public IEnumerator LoadTableData()
    {
		float fProgress = 0.0f;

		for (int i = 0; i < TableList.Count; ++i)
		{

            string tableName = TableList[i];
			string assetBundleName = AssetBundleMappingDic[tableName];
			AssetBundle assetBundle = AssetBundleDic[assetBundleName];
            LoadTableDataFromAssetBundle(tableName, assetBundle);

			// Progress is set after table i is parsed, so with 4 tables it reports 0, 0.25, 0.5
			// and 0.75, and never 1 here.
			fProgress = i / (float)TableList.Count;
			LoadingViewerUtil.SetProgress(fProgress);
			LoadingViewerUtil.SetLoadingPercent(fProgress);

			
		}

		// These dictionaries are built only after every table has been parsed.
		l_Enchant.LoadDictionary();
		l_ItemGroup.LoadDictionary();
		l_Achievement.LoadDictionary();

		// BattleWitch Auto Generation CodeStart
		l_UiMessageCN.LoadDictionary();
		l_UiMessageEn.LoadDictionary();
		l_UiMessageJa.LoadDictionary(); 
		l_UiMessageKo.LoadDictionary();
		l_UiMessageTh.LoadDictionary();

		l_UiMessageTW.LoadDictionary();
		l_UiMessageVi.LoadDictionary();
		l_UiMessageUG.LoadDictionary();
		l_ItemMessageCN.LoadDictionary();
		l_ItemMessageEn.LoadDictionary();
		l_ItemMessageJa.LoadDictionary();
		l_ItemMessageKo.LoadDictionary();
		l_ItemMessageTh.LoadDictionary();
		l_ItemMessageTW.LoadDictionary();
		l_ItemMessageVi.LoadDictionary();
		l_ItemMessageUG.LoadDictionary();
		// BattleWitch Auto Generation CodeEnd

		miDic = null;
		// There is no yield before this point, so the whole load runs within the first step of the
		// coroutine.
		yield break;
    }

    private void cacheTableLoaderMethods () {
        if (miDic != null) return;
        string PrefixString = "LoadFromCSV_";
        int PrefixStringLength = PrefixString.Length;
        miDic = new Dictionary<string, MethodInfo>();
        MethodInfo[] methodDataArray = typeof (l_TableLoaderHelper).GetMethods ();
        foreach (var methodData in methodDataArray) {
            // Maps the name suffix to the method: LoadFromCSV_X is stored under key X, and a later
            // method with the same suffix replaces an earlier one.
            if (methodData.Name.StartsWith (PrefixString)) miDic[methodData.Name.Substring (PrefixStringLength)] = methodData;
        }
    }

    private void LoadTableDataFromAssetBundle(string tableName, AssetBundle assetBundle)
    {
		try
		{
            // Builds the static method map on first use; LoadTableData resets it to null when
            // done.
            cacheTableLoaderMethods();

            MethodInfo mi;
            miDic.TryGetValue(tableName, out mi);

            // Tables without a matching LoadFromCSV_ method are skipped silently.
            if (mi != null)
			{
				TextAsset textAsset = assetBundle.LoadAsset(tableName) as TextAsset;

                // Invoked as a static method with the table's CSV text as its single argument.
                mi.Invoke(null, new object[] { textAsset.text });
            }
		}
		catch (Exception ex)
		{
			// Any failure, such as a missing text asset or a parse error, is rethrown with the
			// table name attached.
			throw new Hwal2ClientException("Table Load Error ["+tableName +"] "+ex.ToString());
		}
	}

    private void ShowNetworkErrorPopup()
    {
        string btnLabel = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage((int)UI_TEXT_MESSAGE.RETRY);
        string message = TextTableSystem.Instance.uiTextMessageTable.GetUIMessage((int)UI_TEXT_MESSAGE.CHANNEL_CONNECTION_ERROR);

        // The button shows the retry label, but its callback is QuitGame.
        LoadingViewerUtil.ShowMessage(message, QuitGame, btnLabel);
    }

    private void QuitGame()
    {
        // Sound is stopped before the application quits.
        FmodAudioController.Instance.StopAllSound(false);
        Application.Quit();
    }
}
