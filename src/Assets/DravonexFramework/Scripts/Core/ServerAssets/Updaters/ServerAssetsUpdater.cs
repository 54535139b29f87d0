/*
 * Keeps a local copy of server-hosted asset bundles in step with a JSON checksum map that maps
 * each bundle name to a checksum value. UpdateAssets downloads the server's Checksum.json and
 * re-downloads every bundle whose checksum differs. Each such bundle is unzipped into its own
 * folder under <persistentDataPath>/<Catalog>. Bundles the server no longer lists are deleted, and
 * the resulting map is written back to the local Checksum.json. Awake must run first, because it
 * captures the data path and loads the local map that every later step reads and changes. Execute
 * then runs the subclass's Executing coroutine and raises OnExecuted.
 */
using Assets.DravonexFramework.Scripts.Core.ConstantsContainers;
using Assets.DravonexFramework.Scripts.Core.Singletons;
using Assets.DravonexFramework.Scripts.Core.SyncCodes;
using AzureCommon;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using UnityEngine;
using DravonexFramework;
using Assets.DravonexFramework.Scripts.Core.PlatformConfigurations;
using Assets.PriteLor.Scripts.Core.ServerAssets.Updaters;

namespace Assets.DravonexFramework.Scripts.Core.ServerAssets.Updaters
{
    /// <summary>
    /// Subclasses supply Executing, while this base class owns the checksum map, the bundle folders
    /// and the download client's lifetime.
    /// </summary>
    public abstract class ServerAssetsUpdater : MonoBehaviour, ILogContext
    {
        /// <summary>
        /// Points at &lt;persistentDataPath&gt;/&lt;Catalog&gt;/Checksum.json, and its
        /// DirectoryName is the catalog folder that every bundle path must stay inside.
        /// </summary>
        private FileInfo checkSumFileInfo;
        /// <summary>
        /// Holds the bundle name → checksum for bundles on disk; it is loaded in Awake, edited
        /// during syncing and saved at the end of UpdateAssets.
        /// </summary>
        private Dictionary<string, object> clientChecksum;
        /// <summary>
        /// GetLocalFileSystemInfo builds every path from this, so Awake has to run before any other
        /// member is used.
        /// </summary>
        private string persistentDataPath;

        /// <summary>
        /// Names the local subfolder and is also passed to ServerAssetsHelper.GetCatalog to resolve
        /// the download location; it must already be set when Awake runs.
        /// </summary>
        [ChooseFromRegisteredList(typeof(IAzureAssetsCatalogs))]
        public string Catalog;
        /// <summary>
        /// Set in UpdateAssets' finally block, so it becomes true after success, after a failed
        /// download and after an exception alike.
        /// </summary>
        public bool UpdatingTried { get; private set; }
        public bool Executed { get; private set; }
        public event Action OnUpdatingTried;
        public event Action OnExecuted;

        /// <summary>
        /// Supplied by subclasses; Execute runs it as a coroutine and sets Executed only once it
        /// finishes.
        /// </summary>
        protected abstract IEnumerator Executing();

        protected virtual void Awake()
        {
            persistentDataPath = Application.persistentDataPath;
            // A missing file, or JSON that is not an object, yields an empty map, which makes the
            // next update download every bundle the server lists.
            checkSumFileInfo = GetLocalFileSystemInfo<FileInfo>("Checksum.json"); clientChecksum = checkSumFileInfo.Exists ? (MiniJSON.Deserialize(File.ReadAllText(checkSumFileInfo.FullName, System.Text.Encoding.UTF8)) as Dictionary<string, object>) ?? new Dictionary<string, object>() : new Dictionary<string, object>();
        }

        public void UpdateAssets()
        {
            // Allows only one update attempt per instance, whatever its outcome.
            if (UpdatingTried)
                return;

            WebClient client = null;
            try
            {
                client = new WebClient();

                DebugController.Log(GetType(), "load server checksum");

                byte[] data;
                // When the server checksum cannot be downloaded, nothing on disk changes; the
                // finally block still marks the attempt and fires OnUpdatingTried.
                if (!loadFile(client, "Checksum.json", out data))
                    return;

                // Both an empty body and JSON that is not an object end up as null here.
                var serverChecksum = (data == null || data.Length == 0) ? null : MiniJSON.Deserialize(System.Text.Encoding.UTF8.GetString(data)) as Dictionary<string, object>;
                // A null server map is treated as the server listing no bundles: the local map is
                // emptied, and the folder of each bundle it held is deleted. The copy is iterated
                // because the map itself is cleared first.
                if (serverChecksum == null)
                {
                    DebugController.Log(GetType(), "serverChecksum == null");

                    var checksumCopy = new Dictionary<string, object>(clientChecksum);
                    clientChecksum.Clear();
                    foreach (var checksum in checksumCopy)
                        GetLocalFileSystemInfo<DirectoryInfo>(checksum.Key).Delete(true);
                }
                else
                {
                    DebugController.Log(GetType(), "start Synchronize == null");
                    // Updating runs before clearing, so clearDeletedFiles compares against the map
                    // that already holds the new checksums.
                    updateServerFiles(serverChecksum, client);
                    clearDeletedFiles(serverChecksum);
                }
                // The catalog folder is created here in case no bundle created it, so the map file
                // can always be written.
                Directory.CreateDirectory(checkSumFileInfo.DirectoryName);
                File.WriteAllText(checkSumFileInfo.FullName, MiniJSON.Serialize(clientChecksum), System.Text.Encoding.UTF8);
            }
            finally
            {
                DebugController.Log(GetType(), "UpdateAssets ended");
                if (client != null)
                    client.Dispose();
                UpdatingTried = true;
                if (OnUpdatingTried != null)
                    OnUpdatingTried();
            }
        }

        public void Execute()
        {
            // The coroutine runs on SyncCode.Instance, not on this component, so Unity ties its
            // life to that host object.
            SyncCode.Instance.StartCoroutine(execute());
        }


        private IEnumerator execute()
        {
            if (!Executed)
            {
                yield return SyncCode.Instance.StartCoroutine(Executing());
                Executed = true;
            }

            // Raised on every call, including calls made after Executed is already true, so a
            // later subscriber still gets notified.
            if (OnExecuted != null)
                OnExecuted();
        }

        protected T GetLocalFileSystemInfo<T>(string name)
            where T : FileSystemInfo
        {
            // For example, persistentDataPath "/data", Catalog "ui" and name "Checksum.json" give
            // "/data/ui/Checksum.json".
            var path = string.Format("{0}/{1}/{2}", persistentDataPath, Catalog, name);
            // T is built through its single-string path constructor, which FileInfo and
            // DirectoryInfo both have.
            return (T) Activator.CreateInstance(typeof (T), path);
        }

        protected List<DirectoryInfo> AllDirectoryInfos()
        {
            // Returns one entry per bundle key in the local map, without checking whether that
            // folder exists.
            var names = new List<DirectoryInfo>(clientChecksum.Count);
            foreach (string item in clientChecksum.Keys)
            {
                names.Add(GetLocalFileSystemInfo<DirectoryInfo>(item));
            }

            return names;
        }


        private void updateServerFiles(Dictionary<string, object> serverChecksum, WebClient client)
        {
            foreach (var checkSum in serverChecksum)
            {
                // Checksums are compared with object.Equals, so a string value matches by content
                // and an unchanged bundle is skipped.
                if (clientChecksum.ContainsKey(checkSum.Key) && Equals(clientChecksum[checkSum.Key], checkSum.Value))
                    continue;

                var _bundle = GetLocalFileSystemInfo<DirectoryInfo>(checkSum.Key);
                // A key such as "../other" resolves outside the catalog folder, so that bundle is
                // skipped and its map entry is left as it was.
                if (!isInsideFolder(checkSumFileInfo.DirectoryName, _bundle.FullName))
                {
                    DebugController.LogWarning(GetType(), string.Format("Skip bundle {0}: outside of catalog folder", checkSum.Key));
                    continue;
                }

                byte[] data;
                // A failed download ends the whole loop. This bundle keeps its old folder and map
                // entry, because deletion comes later, and later bundles are not tried.
                // UpdateAssets still clears deleted bundles and saves the map.
                if (!loadFile(client, checkSum.Key, out data))
                    return;
                DebugController.Log(GetType(), "drop old data");
                // The old folder is removed so that files missing from the new zip do not linger.
                if (_bundle.Exists)
                    _bundle.Delete(true);

                // The entry is removed before extraction and re-added only after every entry is
                // written, so an exception partway through leaves the map without this bundle.
                clientChecksum.Remove(checkSum.Key);

                DebugController.Log(GetType(), "create new data");
                _bundle.Create();

                using (var memoryStream = new MemoryStream(data))
                using (var zipStream = new ZipInputStream(memoryStream))
                {
                    // The download variable is reused as a 2048-byte copy buffer, since
                    // memoryStream already holds the downloaded bytes.
                    data = new byte[2048];

                    ZipEntry entry;
                    while ((entry = zipStream.GetNextEntry()) != null)
                    {
                        // Directory entries are skipped; folders come from the parent path of each
                        // file entry instead.
                        if (!entry.IsFile)
                            continue;

                        var entryPath = Path.Combine(_bundle.FullName, entry.Name);
                        // Entry names that resolve outside the bundle folder, such as "../x", are
                        // skipped.
                        if (!isInsideFolder(_bundle.FullName, entryPath))
                        {
                            DebugController.LogWarning(GetType(), string.Format("Skip entry {0}: outside of bundle folder", entry.Name));
                            continue;
                        }

                        Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                        using (var fs = File.Create(entryPath))
                        {
                            while (true)
                            {
                                // Read returns bytes of the current entry only and returns 0 at
                                // the end of that entry.
                                var write = zipStream.Read(data, 0, data.Length);
                                if (write <= 0)
                                    break;
                                fs.Write(data, 0, write);
                            }
                        }
                    }
                }
                clientChecksum[checkSum.Key] = checkSum.Value;
            }
        }

        private static bool isInsideFolder(string folder, string path)
        {
            // The trailing separator matters: folder "/data/ui" becomes "/data/ui/", so
            // "/data/ui2/x" fails and so does the folder itself. The comparison is ordinal, so it
            // is case-sensitive.
            var root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
        }

        private bool loadFile(WebClient client, string fileName, out byte[] data)
        {
            // The remote catalog is resolved on each call from Catalog and the current platform
            // type.
            var catalog = ServerAssetsHelper.GetCatalog(Catalog, SettingsSingleton<PlatformSettings, PlatformSettings.PathSettings>.Instance.PlatformType);
            DebugController.Log(GetType(), string.Format("Try load {0}", AzureHelper.GetFileUrl(catalog, fileName)));
            try
            {
                data = client.DownloadData(AzureHelper.GetFileUrl(catalog, fileName));
            }
            catch (WebException ex)
            {
                string message = string.Format("Download {0}({1}) return {2}", fileName,  AzureHelper.GetFileUrl(catalog, fileName), ex.Status);
                // ConnectFailure is logged as a warning and any other status as an error;
                // exceptions other than WebException reach the caller.
                if (ex.Status == WebExceptionStatus.ConnectFailure)
                    DebugController.LogWarning(GetType(), message);
                else
                    DebugController.LogError(GetType(), message);
                data = null;
                return false;
            }
            return true;
        }

        private void clearDeletedFiles(Dictionary<string, object> serverChecksum)
        {
            var toRemove = new List<string>();
            // Keys are collected first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            foreach (var bundle in clientChecksum)
            {
                if (!serverChecksum.ContainsKey(bundle.Key)) 
                    toRemove.Add(bundle.Key);
            }

            foreach (var item in toRemove)
            {
                clientChecksum.Remove(item);
                GetLocalFileSystemInfo<DirectoryInfo>(item).Delete(true);
            }
        }
    }
}
