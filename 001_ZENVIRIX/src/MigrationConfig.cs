/*
 * Builds remote download URLs and local persistentDataPath locations for patch and table bundles.
 * A Migration environment value supplies one path segment, written as the enum's name, and the
 * platform segment is always Android. Remote URLs start at AppConfig.GetBundleInfoAddress(); the
 * table URLs add the table version from GameManager only when it is non-empty. MigrationEnum holds
 * the environment the table loader passes in.
 */
using System;
using UnityEngine;


public static class MigrationConfig
{
	public enum Migration
	{
		Dev = 0,
		Dev2,
		QA,
        QA2,
		Live,
        LiveChina,
        LiveUyghur,
        AlphaDEMO,
        ChinaDEMO,
	}

    public static Migration MigrationEnum;

    /// <summary>
    /// With bundle address A, migration Live and patch version 3, this gives
    /// A/Live/Android/3/patchfile.xml.
    /// </summary>
    public static string URL_PatchfileXml(Migration migration)
    {
        return String.Format("{0}/{1}/{2}/{3}/patchfile.xml", 
            AppConfig.GetBundleInfoAddress(), 
            migration,
            "Android",
            GameManager.I.UdwPatchVersion()
        );
    }


    public static string URL_Tableinfo(this Migration migration)
    {
        string version = GameManager.Instance.UdwTableVersion();
        // Without a table version the version segment is left out, giving
        // A/Live/Android/l_tableinfo.
        if (string.IsNullOrEmpty(version) == true)
        {
            return string.Format("{0}/{1}/{2}/l_tableinfo", AppConfig.GetBundleInfoAddress(), migration, "Android");
        }

        return string.Format("{0}/{1}/{2}/{3}/l_tableinfo", AppConfig.GetBundleInfoAddress(), migration, "Android", version);
    }

    public static string URL_TableDatabaseBundle(this Migration migration, string assetBundleName)
    {
        string version = GameManager.Instance.UdwTableVersion();
        if (string.IsNullOrEmpty(version))
        {
            // The bundle name is lowercased in URLs, while GetDataFilePath keeps its original case
            // for the local file.
            return string.Format("{0}/{1}/{2}/{3}", AppConfig.GetBundleInfoAddress(), migration, "Android", assetBundleName.ToLower());
        }

        return string.Format("{0}/{1}/{2}/{3}/{4}", AppConfig.GetBundleInfoAddress(), migration, "Android", version, assetBundleName.ToLower());
    }


    private static readonly string m_tableinfoFilename = "l_tableinfo.bundle";

    /// <summary>
    /// Parent folder of both the tableinfo bundle and the data bundle files; l_TableLoader checks
    /// local bundle paths against it.
    /// </summary>
    public static string GetTableinfoFolder(this Migration migration)
    {
        return String.Format("{0}/{1}/{2}", Application.persistentDataPath, migration, "Android");
    }

    public static string GetTableinfoBundlePath(this Migration migration)
    {
        return String.Format("{0}/{1}/{2}/{3}", Application.persistentDataPath, migration, "Android", m_tableinfoFilename);
    }

    public static string GetDataFilePath(this Migration migration, string assetBundleName)
    {
        return string.Format("{0}/{1}/{2}/{3}.bundle", Application.persistentDataPath, migration, "Android", assetBundleName);
    }

}
