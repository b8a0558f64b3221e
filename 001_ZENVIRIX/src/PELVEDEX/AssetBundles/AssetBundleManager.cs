using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELVEDEX.AssetBundles
{
    /// <summary>
    /// A loaded bundle and how many users hold it.
    /// </summary>
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public AssetBundleCreateRequest m_Request;
        public int m_ReferencedCount;

        public bool IsLoaded
        {
            get
            {
                if (m_Request != null && m_Request.isDone)
                {
                    m_AssetBundle = m_Request.assetBundle;
                    m_Request = null;
                }
                return m_Request == null;
            }
        }
    }

    /// <summary>
    /// Patches the asset bundles from the bundle server (BaseDownloadingURL) into
    /// PatchManager.GetAssetBundlePath, and loads them from there with reference counting. The
    /// manifest bundle (named after the platform) lists the bundles of the build and their
    /// dependencies; the server's patch list gives each bundle's version and size.
    /// </summary>
    public class AssetBundleManager : UnitySingletonPersistent<AssetBundleManager>
    {
        public const string ManifestAssetName = "AssetBundleManifest";

        public string BaseDownloadingURL { get; set; }
        public AssetBundleManifest Manifest { get; internal set; }
        public PatchData ServerPatchData { get; private set; }

        readonly Dictionary<string, LoadedAssetBundle> loadedBundles = new Dictionary<string, LoadedAssetBundle>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Bundles nobody holds any more, released with DeleteMode.Delay.
        /// </summary>
        readonly List<string> bundleHeap = new List<string>();
        readonly List<AssetBundleOperation> inProgressOperations = new List<AssetBundleOperation>();

        void Update()
        {
            for (int i = 0; i < inProgressOperations.Count;)
            {
                if (inProgressOperations[i].Update())
                    i++;
                else
                    inProgressOperations.RemoveAt(i);
            }
        }

        T Run<T>(T operation) where T : AssetBundleOperation
        {
            if (operation.Update())
                inProgressOperations.Add(operation);
            return operation;
        }

        /// <summary>
        /// Downloads the manifest of the server's build.
        /// </summary>
        public AssetBundleLoadManifestOperation Initialize(PatchData serverPatchData)
        {
            ServerPatchData = serverPatchData;
            string platform = AssetBundleUtil.GetPlatformName();
            return Run(new AssetBundleLoadManifestOperation(this, BaseDownloadingURL + "/" + platform));
        }

        /// <summary>
        /// Which bundles of the manifest must be downloaded: missing on disk, or recorded in
        /// localPatchData (made empty when there is none yet) with another version than the server's. Of the locale bundles only the
        /// Korean ones and the current language's count.
        /// </summary>
        public AssetBundlePatchCheckOperation PatchCheckOperation(ref PatchSaveData localPatchData)
        {
            if (localPatchData == null)
                localPatchData = new PatchSaveData { Version = -1 };
            return Run(new AssetBundlePatchCheckOperation(this, localPatchData, false));
        }

        /// <summary>
        /// Downloads the given bundles, the loading-image bundle first, and records each one in
        /// localPatchData.
        /// </summary>
        public AssetBundlePatchOperation PatchOperation(string[] bundleNames, ref PatchSaveData localPatchData)
        {
            if (localPatchData == null)
                localPatchData = new PatchSaveData { Version = -1 };
            return Run(new AssetBundlePatchOperation(this, bundleNames, localPatchData));
        }

        /// <summary>
        /// Downloads the locale bundles the current language needs.
        /// </summary>
        public AssetBundlePatchOperation LocalePatchOperation(ref PatchSaveData localPatchData)
        {
            if (localPatchData == null)
                localPatchData = new PatchSaveData { Version = -1 };
            var check = new AssetBundlePatchCheckOperation(this, localPatchData, true);
            return PatchOperation(check.NeedDownloadAssetBundles ?? new string[0], ref localPatchData);
        }

        public PatchData.DownloadInfo GetServerInfo(string bundleName)
        {
            return ServerPatchData == null ? null : ServerPatchData.Find(bundleName);
        }

        /// <summary>
        /// Loads the bundle and its dependencies (at once, or over the next frames when
        /// isLoadingAsync) and takes a reference on each.
        /// </summary>
        public AssetBundleLoadOperationFull LoadAssetBundle(string assetBundleName, bool isLoadingAsync)
        {
            return Run(new AssetBundleLoadOperationFull(this, assetBundleName, isLoadingAsync));
        }

        /// <summary>
        /// Loads the bundle (taking a reference, which UnloadAssetBundle gives back) and the asset
        /// from it.
        /// </summary>
        public AssetBundleLoadAssetOperationFull LoadAsset(string assetBundleName, string assetName, Type type, bool isLoadingAsync)
        {
            return Run(new AssetBundleLoadAssetOperationFull(this, assetBundleName, assetName, type, isLoadingAsync));
        }

        public AssetBundleLoadLevelOperation LoadLevelAsync(string assetBundleName, string levelName, bool isAdditive)
        {
            return Run(new AssetBundleLoadLevelOperation(this, assetBundleName, levelName, isAdditive));
        }

        /// <summary>
        /// Gives back a reference on the bundle and its dependencies; one nobody holds any more is
        /// unloaded now (Immidiate) or at the next FlushAssetsBundleHeap (Delay).
        /// </summary>
        public void UnloadAssetBundle(string assetBundleName, DeleteMode deleteMode)
        {
            LoadedAssetBundle bundle;
            if (!loadedBundles.TryGetValue(assetBundleName, out bundle))
                return;

            if (--bundle.m_ReferencedCount <= 0)
            {
                bundle.m_ReferencedCount = 0;
                if (deleteMode == DeleteMode.Immidiate)
                    UnloadNow(assetBundleName);
                else if (!bundleHeap.Contains(assetBundleName))
                    bundleHeap.Add(assetBundleName);
            }

            foreach (string dependency in GetDependencies(assetBundleName))
                UnloadAssetBundle(dependency, deleteMode);
        }

        /// <summary>
        /// Unloads the released bundles that nobody took again.
        /// </summary>
        public void FlushAssetsBundleHeap()
        {
            foreach (string name in bundleHeap.ToArray())
            {
                LoadedAssetBundle bundle;
                if (loadedBundles.TryGetValue(name, out bundle) && bundle.m_ReferencedCount <= 0)
                    UnloadNow(name);
            }
            bundleHeap.Clear();
        }

        public int GetBundleRef(string assetBundleName)
        {
            LoadedAssetBundle bundle;
            return loadedBundles.TryGetValue(assetBundleName, out bundle) ? bundle.m_ReferencedCount : 0;
        }

        /// <summary>
        /// Takes one more reference, loading the bundle if it is not loaded, so that it stays.
        /// </summary>
        public void AddBundleRef(string assetBundleName)
        {
            LoadAssetBundle(assetBundleName, false);
        }

        internal string[] GetDependencies(string assetBundleName)
        {
            return Manifest == null ? new string[0] : Manifest.GetAllDependencies(assetBundleName);
        }

        /// <summary>
        /// Takes a reference on one bundle (not its dependencies), loading it from the patch folder
        /// if needed.
        /// </summary>
        internal LoadedAssetBundle Acquire(string assetBundleName, bool isLoadingAsync)
        {
            LoadedAssetBundle bundle;
            if (!loadedBundles.TryGetValue(assetBundleName, out bundle))
            {
                bundle = new LoadedAssetBundle();
                string path = PatchManager.GetAssetBundlePath(assetBundleName, false);
                if (isLoadingAsync)
                    bundle.m_Request = AssetBundle.LoadFromFileAsync(path);
                else
                    bundle.m_AssetBundle = AssetBundle.LoadFromFile(path);
                loadedBundles.Add(assetBundleName, bundle);
            }
            bundleHeap.Remove(assetBundleName);
            bundle.m_ReferencedCount++;
            return bundle;
        }

        void UnloadNow(string assetBundleName)
        {
            LoadedAssetBundle bundle = loadedBundles[assetBundleName];
            loadedBundles.Remove(assetBundleName);
            bundleHeap.Remove(assetBundleName);
            if (bundle.IsLoaded && bundle.m_AssetBundle != null)
                bundle.m_AssetBundle.Unload(false);
        }
    }
}
