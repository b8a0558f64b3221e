using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PELVEDEX.AssetBundles
{
    /// <summary>
    /// Compares the server's build (the manifest's bundles, versions from the patch list) with what
    /// is on disk (localPatchData and the files in the patch folder). It needs no download, so it is
    /// done as soon as it is made.
    /// </summary>
    public class AssetBundlePatchCheckOperation : AssetBundleOperation
    {
        public string[] NeedDownloadAssetBundles { get; private set; }
        public long NeedDownloadBytes { get; private set; }
        public string Error { get; private set; }

        public AssetBundlePatchCheckOperation(AssetBundleManager manager, PatchSaveData localPatchData, bool localeOnly)
        {
            if (manager.Manifest == null)
            {
                Error = "the asset bundle manifest is not loaded";
                return;
            }

            string currentLocale = LocalSwitch.GetAssetNameConvert("Locale_" + OptionInfo.I.Language);
            var need = new List<string>();
            long bytes = 0;
            foreach (string name in manager.Manifest.GetAllAssetBundles())
            {
                bool locale = name.IndexOf("locale_", StringComparison.Ordinal) > -1;
                if (locale && name.IndexOf("ko", StringComparison.Ordinal) < 0 && !string.Equals(name, currentLocale, StringComparison.OrdinalIgnoreCase))
                    continue;
                if (localeOnly && !locale)
                    continue;

                int version, subVersion;
                long size;
                ServerVersion(manager, name, out version, out subVersion, out size);
                PatchSaveData.BundleInfo local = localPatchData == null ? null : localPatchData.Find(name);
                bool upToDate = local != null && local.Version == version && local.Subversion == subVersion
                    && File.Exists(PatchManager.GetAssetBundlePath(name, false));
                if (upToDate)
                    continue;

                need.Add(name);
                bytes += size;
            }
            NeedDownloadAssetBundles = need.ToArray();
            NeedDownloadBytes = bytes;
        }

        /// <summary>
        /// A bundle missing from the patch list has the list's own version and no known size.
        /// </summary>
        internal static void ServerVersion(AssetBundleManager manager, string name, out int version, out int subVersion, out long size)
        {
            PatchData.DownloadInfo info = manager.GetServerInfo(name);
            PatchData list = manager.ServerPatchData;
            version = info != null ? info.Version : list != null ? list.PatchVersion : 0;
            subVersion = info != null ? info.Subversion : list != null ? list.SubVersion : 0;
            size = info != null ? info.Size : 0;
        }

        public override bool Update()
        {
            return false;
        }

        public override bool IsDone()
        {
            return Error == null;
        }
    }

    /// <summary>
    /// Downloads bundles one after another from the bundle server into the patch folder and records
    /// each in localPatchData. The loading-image bundle goes first, so the loading view can show it
    /// while the rest arrives.
    /// </summary>
    public class AssetBundlePatchOperation : AssetBundleOperation
    {
        readonly AssetBundleManager manager;
        readonly string[] bundleNames;
        readonly PatchSaveData localPatchData;
        readonly long totalBytes;
        long completedBytes;
        WWW download;

        public string Error { get; private set; }
        public int TotalCount { get { return bundleNames.Length; } }
        public int CompletedDownloadCount { get; private set; }
        public bool HasPatchImage { get; private set; }
        public bool IsDownloadedLoadingImageBundle { get; private set; }

        public AssetBundlePatchOperation(AssetBundleManager manager, string[] bundleNames, PatchSaveData localPatchData)
        {
            this.manager = manager;
            this.localPatchData = localPatchData;

            var names = new List<string>(bundleNames);
            HasPatchImage = names.Remove(SystemResourcePath.PatchImageAssetBundle);
            if (HasPatchImage)
                names.Insert(0, SystemResourcePath.PatchImageAssetBundle);
            this.bundleNames = names.ToArray();
            localPatchData.HasPatchImage = HasPatchImage;
            IsDownloadedLoadingImageBundle = !HasPatchImage;

            foreach (string name in this.bundleNames)
                totalBytes += Size(name);
        }

        public float Progress
        {
            get
            {
                if (TotalCount == 0)
                    return 1f;
                float current = download == null ? 0f : download.progress;
                if (totalBytes <= 0)
                    return (CompletedDownloadCount + current) / TotalCount;
                long currentSize = CompletedDownloadCount < TotalCount ? Size(bundleNames[CompletedDownloadCount]) : 0;
                return (completedBytes + current * currentSize) / totalBytes;
            }
        }

        long Size(string name)
        {
            int version, subVersion;
            long size;
            AssetBundlePatchCheckOperation.ServerVersion(manager, name, out version, out subVersion, out size);
            return size;
        }

        public override bool Update()
        {
            if (Error != null || IsDone())
                return false;

            string name = bundleNames[CompletedDownloadCount];
            if (download == null)
            {
                download = new WWW(manager.BaseDownloadingURL + "/" + name);
                return true;
            }
            if (!download.isDone)
                return true;

            if (!string.IsNullOrEmpty(download.error))
            {
                Error = download.error;
                download.Dispose();
                download = null;
                return false;
            }

            try
            {
                string path = PatchManager.GetAssetBundlePath(name, false);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllBytes(path, download.bytes);
            }
            catch (Exception e)
            {
                Error = e.Message;
                return false;
            }
            finally
            {
                download.Dispose();
                download = null;
            }

            Record(name);
            completedBytes += Size(name);
            CompletedDownloadCount++;
            if (name == SystemResourcePath.PatchImageAssetBundle)
                IsDownloadedLoadingImageBundle = true;
            return !IsDone();
        }

        void Record(string name)
        {
            int version, subVersion;
            long size;
            AssetBundlePatchCheckOperation.ServerVersion(manager, name, out version, out subVersion, out size);
            PatchSaveData.BundleInfo info = localPatchData.Find(name);
            if (info == null)
            {
                info = new PatchSaveData.BundleInfo { Name = name };
                localPatchData.BundleList.Add(info);
            }
            info.Url = manager.BaseDownloadingURL + "/" + name;
            info.Version = version;
            info.Subversion = subVersion;
        }

        public override bool IsDone()
        {
            return Error == null && CompletedDownloadCount >= TotalCount;
        }
    }
}
