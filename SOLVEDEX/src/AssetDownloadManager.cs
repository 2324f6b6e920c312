/*
 * Queues and runs downloads of asset bundles and plain files with Unity's WWW class, each as a
 * coroutine on this MonoBehaviour. Callers add entries to one of five priority lists.
 * ProcessQueue, started by StartDowloadProcess, polls once a frame and starts general downloads up
 * to MAX_CONCURRENT_DOWNLOADS, plus one separate slot kept for HIGHEST entries. Each download runs
 * DownloadAssetAsync, which waits on _LoadFromCacheOrDownload, then calls the caller's callback
 * and releases its slot counter. Bundle downloads go through the RemoteAssetLoader given to
 * SetRemoteAssetLoader; if it is missing, the setup throws and the download is reported as failed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Text;
using System;
using System.Security.Cryptography;

public class AssetDownloadManager : MonoBehaviour
{
    public delegate void BundleDownloadedComplete(string bundlename, int version, AssetBundle bundle);
    public delegate void FileDownloadedComplete(string filename, string path);
    public delegate void DownloadProgress(string filename, int version, float progress);

	/// <summary>
	/// Raised from UpdateProgress with progress from 0 to 1, at most about every half second per
	/// download, with a final 1.0 when the download is done.
	/// </summary>
	public static event DownloadProgress OnDownloadProgress;

	private RemoteAssetLoader ral;

	public enum Priority
	{
		HIGHEST = 0,
		HIGH = 1,
		NORMAL = 2,
		LOW = 3,
		LOWEST = 4
	};

    /// <summary>
    /// Describes one download. Equality and the hash use only filename, so two entries for the same
    /// bundle with different versions or callbacks compare equal, and ChangeBundlePriority depends
    /// on that.
    /// </summary>
    public class FileInfo
    {
        public string               filename;
        public int                  version;
        public BundleDownloadedComplete     bundleCallback;
        public FileDownloadedComplete       fileCallback;
        public FileDownloadedComplete       urlCallback;
        public bool                 isBundle;
        public string               path;
        public string               url;
        public bool                 isURL;

        /// <summary>
        /// Bundle entry. A version of 0 later selects loading from streaming assets instead of the
        /// remote cache.
        /// </summary>
        public FileInfo(string filename, int version, BundleDownloadedComplete callback)
        {
            this.filename = filename;
            this.version = version;
            this.bundleCallback = callback;
            this.isBundle = true;
            this.isURL = false;
        }

        public FileInfo(string filename, string path, FileDownloadedComplete callback)
        {
            this.filename = filename;
            this.version = 0;
            this.fileCallback = callback;
            this.isBundle = false;
            this.path = path;
            this.isURL = filename.StartsWith ("http://") || filename.StartsWith ("https://");
            if (this.isURL)
            {
                url = filename;
                var md5Filename = GenerateChecksumForContent (filename, false);
                this.filename = md5Filename;
                this.path = string.Format("{0}/{1}", Application.temporaryCachePath, this.filename);
                this.urlCallback = callback;
                this.fileCallback = OnDownloadUrlComplete;
            }
        }

        /// <summary>
        /// Hashes the UTF-8 bytes of content. With base64 the result is 24 characters; otherwise
        /// BitConverter's dashed hex, such as "0A-1B-…", is stripped to 32 uppercase hex
        /// characters.
        /// </summary>
        public static string GenerateChecksumForContent(string content, bool fBase64Encode)
        {
            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(Encoding.UTF8.GetBytes(content));

            if(fBase64Encode)
            {
                var encoded = Convert.ToBase64String(bytes);
                return encoded;
            }
            else
            {
                string hashString = BitConverter.ToString(bytes);
                return hashString.Replace("-", string.Empty);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            FileInfo fi = obj as FileInfo;
            if (fi == null)
                return false;
            return this.filename.Equals(fi.filename);
        }

        public bool Equals(FileInfo f2)
        {
            return this.filename.Equals(f2.filename);
        }

        public override int GetHashCode()
        {
            return this.filename.GetHashCode();
        }

        /// <summary>
        /// Installed as fileCallback for URL entries. It forwards (url, path) to the caller; path
        /// is null when the download failed.
        /// </summary>
        void OnDownloadUrlComplete(string filename, string path)
        {
            this.urlCallback (this.url, path);
        }
    }

    /// <summary>
    /// Each counter is incremented when a download starts and decremented in DownloadAssetAsync
    /// after its callback has run.
    /// </summary>
    private int currentDownloads = 0;
	private int currentHighPriorityDownloads = 0;

    private int MAX_CONCURRENT_DOWNLOADS = 2;
	private int MAX_HIGH_PRIORITY_CONCURRENT_DOWNLOADS = 1;

	/// <summary>
	/// One FIFO list per Priority, keyed by the enum's int value so ProcessQueue can walk keys 0 to
	/// 4 in order.
	/// </summary>
	private readonly Dictionary<int, LinkedList<FileInfo>> downloadQueue =
            new Dictionary<int, LinkedList<FileInfo>>() {
				{(int)Priority.HIGHEST, new LinkedList<FileInfo>()},
				{(int)Priority.HIGH, new LinkedList<FileInfo>()},
				{(int)Priority.NORMAL, new LinkedList<FileInfo>()},
				{(int)Priority.LOW, new LinkedList<FileInfo>()},
				{(int)Priority.LOWEST, new LinkedList<FileInfo>()}
	};

	public void SetRemoteAssetLoader(RemoteAssetLoader ral)
	{
		this.ral = ral;
	}

    /// <summary>
    /// Appends without checking for duplicates. Nothing downloads until ProcessQueue is running.
    /// </summary>
    public void AddBundleToQueue(string bundlename, int version, BundleDownloadedComplete callback, Priority priority = Priority.NORMAL)
    {
        var fileInfo = new FileInfo(bundlename, version, callback);
		var listForPriority = this.downloadQueue[(int) priority];
		listForPriority.AddLast(fileInfo);
	}

    public void AddFileToQueue(string filename, string path, FileDownloadedComplete callback, Priority priority = Priority.NORMAL)
    {
        var fileInfo = new FileInfo(filename, path, callback);
		var listForPriority = this.downloadQueue[(int) priority];
		listForPriority.AddLast(fileInfo);
    }

    /// <summary>
    /// The new entry serves as a probe, matched by filename only. The first match found in another
    /// list is removed, and the probe, carrying the passed version and callback rather than the
    /// queued ones, is appended to the target list. Nothing changes if the entry is already at the
    /// target priority or is no longer queued.
    /// </summary>
    public void ChangeBundlePriority(string bundlename, int version, BundleDownloadedComplete callback, Priority priority = Priority.NORMAL)
    {
        var fileInfo = new FileInfo(bundlename, version, callback);

        for (var i = 0; i <= (int) Priority.LOWEST; ++i)
        {
            var list = this.downloadQueue[i];
            if (i == (int) priority)
                continue;

            if(list.Remove(fileInfo))
            {
				var toListForPriority = this.downloadQueue[(int) priority];
				toListForPriority.AddLast(fileInfo);
                return;
            }
        }
    }

    /// <summary>
    /// Bypasses the queue and starts at once. It still counts in currentDownloads, so the count can
    /// exceed the limit, and queued starts wait until it drops.
    /// </summary>
    public void DownloadFile(string filename, string path, FileDownloadedComplete callback)
    {
        var fileInfo = new FileInfo(filename, path, callback);
        this.currentDownloads++;
        StartCoroutine(DownloadAssetAsync(fileInfo));
    }

	/// <summary>
	/// Each call starts another independent ProcessQueue loop.
	/// </summary>
	public void StartDowloadProcess()
	{
		StartCoroutine(ProcessQueue());
	}

    /// <summary>
    /// Starts at most one general download per frame, and walks one empty priority level per frame.
    /// For example, with items only in LOW, the levels HIGHEST to NORMAL take three frames before
    /// the LOW item starts on the fourth.
    /// </summary>
    private IEnumerator ProcessQueue()
    {

		var currPriority = 0;
        while (true)
        {
            if (this.currentDownloads < MAX_CONCURRENT_DOWNLOADS
				&& currPriority <= ((int) Priority.LOWEST)
				)
            {
				var listForQueue = this.downloadQueue[currPriority];
				if (listForQueue.Count > 0)
                {
					var fileInfo = listForQueue.First.Value;
					listForQueue.RemoveFirst();
                    StartCoroutine(DownloadAssetAsync(fileInfo));
                    this.currentDownloads++;
					currPriority = 0;
                }
				else
                {
                    currPriority++;
                }
            }

            // This extra slot lets a HIGHEST item start even when every general slot is busy. The
            // general path above can also take HIGHEST items.
            if (this.currentHighPriorityDownloads < MAX_HIGH_PRIORITY_CONCURRENT_DOWNLOADS)
            {
				var highestQueue = this.downloadQueue[(int) Priority.HIGHEST];
				if (highestQueue.Count > 0)
                {
					var fileInfo = highestQueue.First.Value;
					highestQueue.RemoveFirst();
                    StartCoroutine(DownloadAssetAsync(fileInfo, true));
                    this.currentHighPriorityDownloads++;
                }
            }

			// After LOWEST was found empty, the scan wraps back to HIGHEST.
			if (currPriority > ((int)Priority.LOWEST))
			{
				currPriority = 0;
			}
            yield return null;

        }
    }

    /// <summary>
    /// The lambda captures the result into the locals. A failed bundle reaches its callback as
    /// null, with no error flag, while a failed file gets a null path. Callback exceptions are
    /// logged so that the counter chosen by highestPriority is still released.
    /// </summary>
    private IEnumerator DownloadAssetAsync(FileInfo fileInfo, bool highestPriority = false)
    {
        AssetBundle bundle = null;
        bool error = false;
		yield return StartCoroutine(_LoadFromCacheOrDownload(delegate(UnityEngine.Object result, bool downloadError)
		{
			if (fileInfo.isBundle)
			{
				bundle = result as AssetBundle;
			}
			error = downloadError;

		}, fileInfo));
		try
		{
			if (fileInfo.isBundle)
			{
				fileInfo.bundleCallback(fileInfo.filename, fileInfo.version, bundle);
			}
			else
			{
				fileInfo.fileCallback(fileInfo.filename, error ? null : fileInfo.path);
			}
		}
		catch (Exception e)
		{
			Debug.LogError(e);
		}

		if (highestPriority)
		{
			this.currentHighPriorityDownloads--;
		}
		else
		{
        this.currentDownloads--;
    }
    }

    private IEnumerator _LoadFromCacheOrDownload(
            System.Action<UnityEngine.Object, bool> callback, FileInfo fileInfo)
    {
        WWW download = null;
        UnityEngine.Object result = null;
        // Starts as true and is cleared only after the data has been fully read or written.
        bool error = true;
        bool setupError = false;
        try
        {
            if (fileInfo.isBundle)
            {
                if (fileInfo.version == 0)
                {
                    var bundleName = ral.GetBundleNameForPlatform(fileInfo.filename);
                    var bundlePath = "";
                    bundlePath = Path.Combine(Application.streamingAssetsPath, bundleName);
                    if (!bundlePath.Contains("://"))
                    {
                        bundlePath = "file://" + bundlePath;
                    }

                    download = new WWW(bundlePath);
                } else {
                    var bundleUrl = ral.GetBundleUrl(fileInfo.filename);

                    // Unity's cache keys the bundle by URL and version, so a different version
                    // makes it download again.
                    download = WWW.LoadFromCacheOrDownload(bundleUrl, fileInfo.version);
                }
            } else if (fileInfo.isURL) {
                download = new WWW (fileInfo.url);
            }
            else
            {
                var toLoad = RemoteAssetLoader.GetFileUrl(fileInfo.filename);
                download = new WWW(toLoad);
            }
        }
        catch (Exception e)
        {
            Debug.LogException(e);
            setupError = true;
        }
        // If setup threw, download may be null; polling is skipped and the download is reported as
        // failed.
        if (!setupError)
        {

			while (!download.isDone)
			{
				UpdateProgress(fileInfo.filename, fileInfo.version, download.progress);
				yield return new WaitForSeconds(0.5f);
			}
			UpdateProgress(fileInfo.filename, fileInfo.version, 1.0f);

			try
			{
                // An empty WWW error means success. File bytes are written to path after its
                // directory is created.
                if (string.IsNullOrEmpty(download.error))
				{
                    if (fileInfo.isBundle)
					{
                        result = download.assetBundle;
					}
					else
					{
						Directory.CreateDirectory(Path.GetDirectoryName(fileInfo.path));
						File.WriteAllBytes(fileInfo.path, download.bytes);
					}

					error = false;
				}
			}
			catch (Exception e)
			{
                Debug.LogException(e);
                // Unloads any bundle obtained before the failure, together with its loaded
                // objects.
                if (download.assetBundle != null)
				{
                    download.assetBundle.Unload(true);
				}
				result = null;
				error = true;
			}
		}

        // The WWW is disposed before the callback, including after a setup failure when it was
        // created.
        if (download != null)
        {
            download.Dispose();
        }
		callback(result, error);
	}

	private void UpdateProgress(string filename, int version, float progress)
	{
		// Exceptions thrown by progress subscribers are swallowed so they can't stop a download.
		try
		{
			if (OnDownloadProgress != null)
			{
				OnDownloadProgress(filename, version, progress);
			}
		}
		catch {}
	}
}
