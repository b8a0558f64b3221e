using System;
using System.Collections.Generic;
using UnityEngine;

namespace PELVEDEX.AssetBundles
{
    /// <summary>
    /// Work that AssetBundleManager advances every frame until Update returns false.
    /// </summary>
    public abstract class AssetBundleOperation
    {
        /// <summary>
        /// Advances the work; false once there is nothing left to do.
        /// </summary>
        public abstract bool Update();
        /// <summary>
        /// True once the work has finished. For some operations below it also requires that the
        /// work succeeded.
        /// </summary>
        public abstract bool IsDone();
    }

    /// <summary>
    /// Loads a bundle and everything it depends on.
    /// </summary>
    public class AssetBundleLoadOperationFull : AssetBundleOperation
    {
        /// <summary>
        /// The main bundle is always first, and its dependencies follow. The list is never empty,
        /// so Progress never divides by zero.
        /// </summary>
        readonly List<LoadedAssetBundle> bundles = new List<LoadedAssetBundle>();
        readonly LoadedAssetBundle main;

        public AssetBundleLoadOperationFull(AssetBundleManager manager, string assetBundleName, bool isLoadingAsync)
        {
            main = manager.Acquire(assetBundleName, isLoadingAsync);
            bundles.Add(main);
            foreach (string dependency in manager.GetDependencies(assetBundleName))
                bundles.Add(manager.Acquire(dependency, isLoadingAsync));
        }

        /// <summary>
        /// Stays null until the main bundle reports loaded, even if dependencies are done.
        /// </summary>
        public AssetBundle AssetBundle { get { return main.IsLoaded ? main.m_AssetBundle : null; } }

        public float Progress
        {
            get
            {
                // Averages the bundles: a loaded bundle counts as 1, the rest count their request
                // progress. For example, main loaded and one dependency at 0.5 gives (1 + 0.5) / 2
                // = 0.75.
                float sum = 0f;
                foreach (var bundle in bundles)
                    sum += bundle.IsLoaded ? 1f : bundle.m_Request.progress;
                return sum / bundles.Count;
            }
        }

        public override bool Update()
        {
            // Nothing to drive here; it only reports whether loading is still under way.
            return !IsDone();
        }

        public override bool IsDone()
        {
            foreach (var bundle in bundles)
                if (!bundle.IsLoaded)
                    return false;
            return true;
        }
    }

    /// <summary>
    /// Loads an asset from a bundle once the bundle is loaded.
    /// </summary>
    public class AssetBundleLoadAssetOperationFull : AssetBundleOperation
    {
        readonly AssetBundleLoadOperationFull bundleOperation;
        readonly string assetName;
        readonly Type type;
        readonly bool isLoadingAsync;
        AssetBundleRequest request;
        UnityEngine.Object asset;
        bool done;

        public AssetBundleLoadAssetOperationFull(AssetBundleManager manager, string assetBundleName, string assetName, Type type, bool isLoadingAsync)
        {
            this.assetName = assetName;
            this.type = type;
            this.isLoadingAsync = isLoadingAsync;
            bundleOperation = new AssetBundleLoadOperationFull(manager, assetBundleName, isLoadingAsync);
        }

        public T GetAsset<T>() where T : UnityEngine.Object
        {
            return asset as T;
        }

        public override bool Update()
        {
            // done latches, so later calls return false and the loaded asset stays put.
            if (done)
                return false;
            if (request != null)
            {
                if (!request.isDone)
                    return true;
                asset = request.asset;
                done = true;
                return false;
            }
            // The asset request starts only after the main bundle and every dependency are loaded.
            if (!bundleOperation.IsDone())
                return true;

            AssetBundle bundle = bundleOperation.AssetBundle;
            // A missing main bundle ends the operation with a logged error. IsDone is then true
            // while GetAsset returns null, so callers must check for null.
            if (bundle == null)
            {
                Debug.LogError(string.Format("asset bundle for {0} is not loaded", assetName));
                done = true;
                return false;
            }
            if (isLoadingAsync)
            {
                // The async request is collected on a later Update, once it reports done.
                request = bundle.LoadAssetAsync(assetName, type);
                return true;
            }
            asset = bundle.LoadAsset(assetName, type);
            done = true;
            return false;
        }

        public override bool IsDone()
        {
            return done;
        }
    }

    /// <summary>
    /// Loads a scene kept in a bundle.
    /// </summary>
    public class AssetBundleLoadLevelOperation : AssetBundleOperation
    {
        readonly AssetBundleLoadOperationFull bundleOperation;
        readonly string levelName;
        readonly bool isAdditive;
        AsyncOperation request;

        public AssetBundleLoadLevelOperation(AssetBundleManager manager, string assetBundleName, string levelName, bool isAdditive)
        {
            this.levelName = levelName;
            this.isAdditive = isAdditive;
            // Bundles for a scene always load asynchronously.
            bundleOperation = new AssetBundleLoadOperationFull(manager, assetBundleName, true);
        }

        public override bool Update()
        {
            if (request == null)
            {
                if (!bundleOperation.IsDone())
                    return true;
                // Runs once, after the bundles load. Single mode unloads the scenes already open;
                // Additive keeps them.
                request = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName, isAdditive ? UnityEngine.SceneManagement.LoadSceneMode.Additive : UnityEngine.SceneManagement.LoadSceneMode.Single);
            }
            return !request.isDone;
        }

        public override bool IsDone()
        {
            // False until the scene load has both started and finished.
            return request != null && request.isDone;
        }
    }

    /// <summary>
    /// Downloads the manifest bundle and keeps its manifest in the manager.
    /// </summary>
    public class AssetBundleLoadManifestOperation : AssetBundleOperation
    {
        readonly AssetBundleManager manager;
        readonly string url;
        readonly WWW download;
        bool done;

        public AssetBundleLoadManifestOperation(AssetBundleManager manager, string url)
        {
            this.manager = manager;
            this.url = url;
            download = new WWW(url);
        }

        public string Error { get; private set; }

        public override bool Update()
        {
            if (done)
                return false;
            if (!download.isDone)
                return true;

            // On a download error the manager's manifest is left unchanged.
            if (!string.IsNullOrEmpty(download.error))
            {
                Error = download.error;
            }
            else
            {
                AssetBundle bundle = download.assetBundle;
                AssetBundleManifest manifest = bundle == null ? null : bundle.LoadAsset<AssetBundleManifest>(AssetBundleManager.ManifestAssetName);
                if (manifest == null)
                    Error = "no asset bundle manifest at " + url;
                else
                    manager.Manifest = manifest;
                // Unload(false) frees the bundle but keeps objects loaded from it, so the manifest
                // stays usable.
                if (bundle != null)
                    bundle.Unload(false);
            }
            // The download is disposed on both the error and the success path.
            download.Dispose();
            done = true;
            return false;
        }

        public override bool IsDone()
        {
            // A failure still ends Update, but IsDone stays false. Check Error to tell failure
            // apart from waiting.
            return done && Error == null;
        }
    }
}
