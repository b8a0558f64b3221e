// Stands in for the game's download server (CDN): the patch list, the asset bundle manifest and bundles, the table index and table bundles, built from the shipped data files.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace GameServer
{
    /// <summary>
    /// Bundles are in the engine stand-in's format: a zip whose entries are the assets by name.
    /// Paths (any host; the client asks cdn.../AUW/1010/...):
    ///   .../_bow2/{Migration}/Android/{patchVer}/patchfile.xml   the patch list (PatchData)
    ///   .../_bow2/{Migration}/Android/[{tableVer}/]l_tableinfo    the table index bundle: l_TableInfo,
    ///                                                            l_AssetBundleMapping, l_AssetBundleVersion
    ///   .../_bow2/{Migration}/Android/[{tableVer}/]{table}        one table's bundle, entry {Table}.csv
    ///   .../bundle/Android/Android                               the manifest bundle (entry AssetBundleManifest)
    ///   .../bundle/Android/{name}                                an asset bundle
    /// Tables are the files Tables/*.csv; the bundles are the lines of AssetBundles/AssetBundleManifest.txt,
    /// each holding the files of the folder AssetBundles/{name}/ if there is one.
    /// </summary>
    public class DownloadServer
    {
        public const int PatchVersion = 1;
        public const int PatchSubVersion = 0;
        public const string Platform = "Android";

        readonly string tablesFolder;
        readonly string bundlesFolder;
        readonly Dictionary<string, byte[]> built = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);

        public DownloadServer(string dataFolder)
        {
            tablesFolder = Path.Combine(dataFolder, "Tables");
            bundlesFolder = Path.Combine(dataFolder, "AssetBundles");
        }

        public HttpResponse Handle(HttpRequest request)
        {
            if (request.Method != "GET" && request.Method != "HEAD")
                return null;
            string[] parts = request.Path.Trim('/').Split('/');
            int info = Array.IndexOf(parts, "_bow2");
            if (info >= 0 && parts.Length >= info + 4 && parts[info + 2] == Platform)
            {
                string file = parts[parts.Length - 1];
                if (file == "patchfile.xml")
                    return HttpResponse.Text(PatchList(parts[info + 1]), "text/xml; charset=utf-8");
                if (file == "l_tableinfo")
                    return HttpResponse.Bytes(TableInfoBundle());
                string table = TableNames().FirstOrDefault(t => t.ToLowerInvariant() == file);
                return table == null ? null : HttpResponse.Bytes(TableBundle(table));
            }
            int bundle = Array.IndexOf(parts, "bundle");
            if (bundle >= 0 && parts.Length == bundle + 3 && parts[bundle + 1] == Platform)
            {
                string name = parts[bundle + 2];
                if (name == Platform)
                    return HttpResponse.Bytes(ManifestBundle());
                return BundleNames().Contains(name) ? HttpResponse.Bytes(AssetBundle(name)) : null;
            }
            return null;
        }

        // ---- tables

        public IEnumerable<string> TableNames()
        {
            if (!Directory.Exists(tablesFolder))
                return new string[0];
            return Directory.GetFiles(tablesFolder, "*.csv").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal);
        }

        byte[] TableBundle(string table)
        {
            return Built("table:" + table, () => Zip(new Dictionary<string, byte[]> { { table + ".csv", File.ReadAllBytes(Path.Combine(tablesFolder, table + ".csv")) } }));
        }

        byte[] TableInfoBundle()
        {
            var info = new StringBuilder("TableName\n");
            var mapping = new StringBuilder("TableName,AssetBundleName\n");
            var versions = new StringBuilder("AssetBundleName,Crc\n");
            foreach (string table in TableNames())
            {
                string bundle = table.ToLowerInvariant();
                info.Append(table).Append('\n');
                mapping.Append(table).Append(',').Append(bundle).Append('\n');
                versions.Append(bundle).Append(',').Append(Crc(TableBundle(table))).Append('\n');
            }
            var utf8 = new UTF8Encoding(false);
            return Zip(new Dictionary<string, byte[]>
            {
                { "l_TableInfo.csv", utf8.GetBytes(info.ToString()) },
                { "l_AssetBundleMapping.csv", utf8.GetBytes(mapping.ToString()) },
                { "l_AssetBundleVersion.csv", utf8.GetBytes(versions.ToString()) },
            });
        }

        /// <summary>A positive 31-bit checksum of the bytes (the table loader reads it as the bundle's version).</summary>
        static int Crc(byte[] data)
        {
            uint h = 2166136261;
            foreach (byte b in data)
                h = (h ^ b) * 16777619;
            return (int)(h & 0x7fffffff);
        }

        // ---- asset bundles

        string ManifestText()
        {
            string file = Path.Combine(bundlesFolder, "AssetBundleManifest.txt");
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        public List<string> BundleNames()
        {
            return ManifestText().Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#"))
                .Select(l => l.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)[0]).ToList();
        }

        byte[] ManifestBundle()
        {
            return Zip(new Dictionary<string, byte[]> { { "AssetBundleManifest", new UTF8Encoding(false).GetBytes(ManifestText()) } });
        }

        byte[] AssetBundle(string name)
        {
            return Built("bundle:" + name, () =>
            {
                var entries = new Dictionary<string, byte[]>();
                string folder = Path.Combine(bundlesFolder, name);
                if (Directory.Exists(folder))
                    foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                        entries[file.Substring(folder.Length + 1).Replace('\\', '/')] = File.ReadAllBytes(file);
                return Zip(entries);
            });
        }

        string PatchList(string migration)
        {
            var list = new PatchData { Version = PatchVersion, Migration = migration, PatchVersion = PatchVersion, SubVersion = PatchSubVersion };
            list.DownList.Add(new PatchData.DownloadInfo { Name = Platform, Version = PatchVersion, Subversion = PatchSubVersion, Size = ManifestBundle().Length });
            foreach (string name in BundleNames())
                list.DownList.Add(new PatchData.DownloadInfo { Name = name, Version = PatchVersion, Subversion = PatchSubVersion, Size = AssetBundle(name).Length });
            var xml = new MemoryStream();
            using (var writer = new StreamWriter(xml, new UTF8Encoding(false)))
                new XmlSerializer(typeof(PatchData)).Serialize(writer, list);
            return Encoding.UTF8.GetString(xml.ToArray());
        }

        // ---- helpers

        byte[] Built(string key, Func<byte[]> build)
        {
            lock (built)
            {
                byte[] data;
                if (!built.TryGetValue(key, out data))
                    built[key] = data = build();
                return data;
            }
        }

        static byte[] Zip(Dictionary<string, byte[]> entries)
        {
            var stream = new MemoryStream();
            using (var zip = new ZipArchive(stream, ZipArchiveMode.Create, true))
                foreach (var entry in entries.OrderBy(e => e.Key, StringComparer.Ordinal))
                {
                    ZipArchiveEntry e = zip.CreateEntry(entry.Key);
                    e.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
                    using (Stream s = e.Open())
                        s.Write(entry.Value, 0, entry.Value.Length);
                }
            return stream.ToArray();
        }
    }
}
