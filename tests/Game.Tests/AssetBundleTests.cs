using System.IO;
using System.Linq;
using PELVEDEX.AssetBundles;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AssetBundleTests
    {
        // On the sign-in scene the patch manager loads the server's manifest and asks to download the
        // bundles it lacks; after its download (the question's OK) its record and the files on disk are up to date,
        // so the manifest check asks for nothing; then it asks for exactly the bundle recorded with another version
        // and the bundle whose file is gone.
        [Fact]
        public void ManifestCheckChoosesTheChangedAndMissingBundles()
        {
            using (var f = LobbyFixture.Boot())
            {
                f.Load();
                f.RunUntil(() => f.PatchQuestion() != null, 30000, "the patch question");
                AssetBundleManager manager = AssetBundleManager.Instance;
                PatchSaveData none = null;
                string[] all = manager.PatchCheckOperation(ref none).NeedDownloadAssetBundles;
                Assert.True(all.Length > 1);
                Assert.Contains("Download " + all.Length + " files", f.PatchQuestion().GetComponentsInChildren<UILabel>().Select(l => l.text).FirstOrDefault(t => t != null && t.StartsWith("Download")));

                f.Click(f.PatchQuestion(), "OkButton");
                f.RunUntil(() => f.Open<SocialConnectView>() != null, 30000, "the sign-in view after the patch");
                string record = PatchManager.GetAssetBundlePath("patchInfo.xml", false);
                f.RunUntil(() => File.Exists(record), 30000, "the patch record");
                PatchSaveData local = XmlLoader.Deserialize<PatchSaveData>(File.ReadAllText(record));
                Assert.Empty(manager.PatchCheckOperation(ref local).NeedDownloadAssetBundles);

                string changed = all[0], missing = all[all.Length - 1];
                local.Find(changed).Version--;
                File.Delete(PatchManager.GetAssetBundlePath(missing, false));
                Assert.Equal(new[] { changed, missing }.OrderBy(n => n), manager.PatchCheckOperation(ref local).NeedDownloadAssetBundles.OrderBy(n => n));
            }
        }
    }
}
