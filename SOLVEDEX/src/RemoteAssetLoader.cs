using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class RemoteAssetLoader : MonoBehaviour
{
	private const string LOCAL_BUNDLE = "LocalBundle.unity3d";
	private const string BASE_URL = "http://assets.game.example/";
	private const string BUNDLE_URL = "http://bundles.game.example/";
	public static string BUNDLE_INDEX_CONFIG = "BundleIndex";
	private const string PREFABS_FOLDER = "Prefabs/";
	private const string BUNDLE_FILE = "BundleIndex.bin";

	public delegate void BundleIndexLoaded();
	
	private IDictionary bundleMap;
	private AssetDownloadManager adm;

	// Dictionary containing the references to the auxiliary download structures
	// used to collect the callbacks and priorities from the individual files
	// requests to the bundles.
	// All the requests to files inside that included a download of their bundle
	// get provided a callback that executes their specific action (if there is one)
	// and adds it to the corresponding list.
	// When the bundle finishes its download, the callbacks get called clearing the
	// internal structures of the dictionary.
	private Dictionary<string, AssetBundleRef> dictAssetBundleRefs;
	private Dictionary<string, List<CallbackData>> bundleCallbacks;

	private static RemoteAssetLoader _instance;

	public static RemoteAssetLoader Instance {
		get {
			if (_instance == null) {
				_instance = Create ();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Callbacks that gets called with the downloaded assetbundle
	/// </summary>
	public delegate void LoadBundleCallback(AssetBundle bundle);
	
	/// <summary>
	/// Callbalk that gets called with the loaded Object once a resource is downloaded
	/// </summary>
	public delegate void ResponseCallback(UnityEngine.Object asset);

	/// <summary>
	/// Callback that gets called once a file has been downloaded and saved 
	/// at the given path
	/// </summary>
	public delegate void LoadFileCallback(string filename, string path);

	public delegate void ProgressCallback(float progress);

	public enum SaveMode
	{
		PERSISTENT,
		CACHE
	}

	/// <summary>
	/// Internal structure that contains a bundle and its version,
	/// useful for checking when a new version must be downloaded
	/// </summary>
	private class AssetBundleRef
	{
		public AssetBundle assetBundle;
		public int version;
		public string url;
		
		public AssetBundleRef(string url, int version) {
			this.url = url;
			this.version = version;
		}
	};
	
	/// <summary>
	/// Internal structure to save the necessary callback information
	/// for loading individual files and its containing bundle
	/// </summary>
	private class CallbackData
	{
		public ResponseCallback callback;
		public ProgressCallback progressCallback;

		// bundleCallback can be used to track a callback
		// for a complete bundle download
		public AssetDownloadManager.BundleDownloadedComplete bundleCallback;
		
		// fileCallback can be used to track 
		public LoadFileCallback fileCallback;

		public string filename;
		public Type type;
		public bool isBundle;


		public CallbackData(string filename, Type type, ResponseCallback callback, ProgressCallback progressCallback = null) {
			this.filename = filename;
			this.type = type;
			this.callback = callback;
			isBundle = true;

			bundleCallback = null;
			fileCallback = null;
			this.progressCallback = progressCallback;
		}

		public CallbackData(string filename, LoadFileCallback callback, ProgressCallback progressCallback = null) {
			this.filename = filename;
			fileCallback = callback;
			isBundle = false;

			this.callback = null;
			bundleCallback = null;
			this.progressCallback = progressCallback;
		}

		public CallbackData(AssetDownloadManager.BundleDownloadedComplete callback, ProgressCallback progressCallback = null) {
			isBundle = true;
			bundleCallback = callback;

			this.callback = null;
			fileCallback = null;
			this.progressCallback = progressCallback;
		}
	}
	
	private class Request<T> : IRequest<T> where T : UnityEngine.Object
	{
		private T asset;
		private ResponseCallback callback;
		
		public Request(ResponseCallback callback)
		{
			this.callback = callback;
		}
		
		public void Cancel()
		{
			this.callback = null;
		}
		
		public T GetAsset()
		{
			return asset;
		}

		/// <summary>
		/// Internal callback method given by the RemoteAssetLoader to
		/// capture the loaded asset from the thread and give it to the
		/// caller using the ResponseCallback
		/// </summary>
		public void SetAsset(UnityEngine.Object asset)
		{
			this.asset = asset as T;
			if(callback != null)
			{
				callback(asset);
				callback = null;
			}
		}
		
	}

	/// <summary>
	/// Interface of the request object returned by LoadAssetAsync.  With the only current sane option to
	/// request the Cancel() operation.
	/// </summary>
	public interface IRequest<T>
	{
		T GetAsset();
		
		void Cancel();
	}
	
	/// <summary>
	/// Internal structure to manage the download of bundles dependencies before downloading (in the queue)
	/// the required bundle.
	/// You can specify the expected behavious providing a callback.
	/// If no required file is provided (when you require to download a bundle and not a resource)
	/// then when all the dependencies are done, the required bundle also gets downloaded
	/// (if it's not already in cache)
	/// If a file is provided, the bundle of the file is also downloaded before executing the specified
	/// callback
	/// </summary>
	private class BundleDependenciesDownloader<T> : UnityEngine.Object where T : UnityEngine.Object
	{
		private int totalDependencies;
		private PBConfig.BundleIndexConfig bundleToDowload;
		private string filenameToDownload;
		private ResponseCallback callback;
		private ProgressCallback progressCallback;
		private RemoteAssetLoader ral;
		private AssetDownloadManager.BundleDownloadedComplete bundleCallback;
		private AssetDownloadManager.Priority priority;
		
		private List<float> totalProgress;
		private int filesToDownload;

		public BundleDependenciesDownloader(RemoteAssetLoader ral, PBConfig.BundleIndexConfig bundleInfo, 
		                                    string requiredFilename, ResponseCallback callback,
		                                    AssetDownloadManager.Priority priority, ProgressCallback progressCallback = null)
		{
			this.callback = callback;
			this.progressCallback = progressCallback;
			this.bundleCallback = null;
			this.priority = priority;
			StartDownload(ral, bundleInfo, requiredFilename);
		}

		public BundleDependenciesDownloader(RemoteAssetLoader ral, PBConfig.BundleIndexConfig bundleInfo, 
		                                    string requiredFilename, AssetDownloadManager.BundleDownloadedComplete callback,
		                                    AssetDownloadManager.Priority priority, ProgressCallback progressCallback = null)
		{
			this.bundleCallback = callback;
			this.progressCallback = progressCallback;
			this.callback = null;
			this.priority = priority;
			StartDownload(ral, bundleInfo, requiredFilename);
		}

		private void StartDownload(RemoteAssetLoader ral, PBConfig.BundleIndexConfig bundleInfo, string requiredFilename) 
		{
			this.ral = ral;
			bundleToDowload = bundleInfo;
			filenameToDownload = requiredFilename;
			totalDependencies = bundleInfo.dependencies.Count;

			filesToDownload = bundleInfo.dependencies.Count + 1;
			totalProgress = new List<float>(filesToDownload);
			for(int i=0; i<filesToDownload; i++) {
				totalProgress.Add(0);
			}

			// start the download of the main required bundle after the dependencies info
			if(this.callback == null && this.bundleCallback == null) {
				ral.AddBundleToQueue(bundleToDowload.bundlename, bundleToDowload.version, null, priority);
			}

			int mainBundleIndex = 0;
			foreach(string dependency in bundleInfo.dependencies) {
				PBConfig.BundleIndexConfig bundle = ral.GetBundlenameForAsset(dependency);
				if(bundle != null) {
					AssetBundle loadedBundle = ral.GetLoadedAssetBundle(bundle.bundlename, bundle.version);
					if(loadedBundle == null) {
						int toDownloadIndex = mainBundleIndex;

						if(bundle.dependencies != null && bundle.dependencies.Count > 0) {
							// I need to recursively check if the latent dependency is already
							// loaded or needs to be downloaded
							new BundleDependenciesDownloader<T>(ral, bundle, null, 
							                                    new AssetDownloadManager.BundleDownloadedComplete(this.BundleDownloaded),
							                                    priority, (progress) => { totalProgress[toDownloadIndex] = progress; UpdateProgress(); });
 						} else {
							ral.AddBundleToQueue(bundle.bundlename, bundle.version, 
							                                       new AssetDownloadManager.BundleDownloadedComplete(this.BundleDownloaded),
							                                       priority, (progress) => { totalProgress[toDownloadIndex] = progress; UpdateProgress(); });
						}

						mainBundleIndex++;
					} else {
						BundleDownloaded(bundle.bundlename, bundle.version, loadedBundle);
					}

				} else {
					// in this case I left this null to generate a already done to finish this
					// download process
					BundleDownloaded(null, 0, null);
				}
			}	
		}

		/// <summary>
		/// Checks if all the dependencies has finished downloading,
		/// so the next step (dependency or required resource) get processed
		/// </summary>
		private void BundleDownloaded(string bundlename, int version, AssetBundle bundle)
		{
			if(bundlename != null) {
				// the dependency got cached so whe don't need to check it again when required
				ral.CacheBundle(bundlename, version, bundle);
			}

			totalDependencies--;
			if(totalDependencies == 0) {
				// all the dependencies are already loaded
				if(this.callback != null) {
					// start the main bundle download to find the object
					ral.StartAssetsDownload(bundleToDowload.bundlename, bundleToDowload.version, 
					                  	filenameToDownload, typeof(T), callback, priority, OnDownloadProgress);
				} else if(this.bundleCallback != null) {
					ral.AddBundleToQueue(bundleToDowload.bundlename, bundleToDowload.version, 
					                  	this.bundleCallback, priority, OnDownloadProgress);
				}
			}
		}

		private void UpdateProgress() {
			if(progressCallback != null) {
				float progress = 0;
				foreach(float filePorc in totalProgress) {
					progress += filePorc;
				}
				progress /= filesToDownload * 1.0f;

				progressCallback(progress);
			}
		}

		private void OnDownloadProgress(float progress) {
			totalProgress[totalProgress.Count - 1] = progress;
			UpdateProgress();
		}
	}
	
	public delegate void ErrorCallback<T>(string filename, ResponseCallback callback, AssetDownloadManager.Priority priority);

	private static RemoteAssetLoader Create()
	{
		GameObject go = new GameObject();
		GameObject.DontDestroyOnLoad(go);
		return go.AddComponent<RemoteAssetLoader>();
	}
	
	private void Awake()
	{
		dictAssetBundleRefs = new Dictionary<string, AssetBundleRef>();
		bundleCallbacks = new Dictionary<string, List<CallbackData>>();

		AssetDownloadManager.OnDownloadProgress += OnDownloadProgress;
	}

	private void OnDestroy() {
		foreach(KeyValuePair<string, AssetBundleRef> p in dictAssetBundleRefs) {
			p.Value.assetBundle.Unload(true);
		}
		dictAssetBundleRefs.Clear();
		bundleCallbacks.Clear();

		AssetDownloadManager.OnDownloadProgress -= OnDownloadProgress;
	}

	public void SetAssetDownloadManager(AssetDownloadManager adm) {
		this.adm = adm;
	}

	public void LoadBundleIndex(Config config) {
		bundleMap = config.Get<PBConfig.BundleIndexConfig>();
	}

	public PBConfig.BundleIndexConfig GetBundlenameForAsset(string filename) {
		if(bundleMap != null && bundleMap.Contains(filename)) {
			return (PBConfig.BundleIndexConfig) bundleMap[filename];
		}

		return null;
	}

	private string GetCacheKey(string bundlename, int version)
	{
		return string.Format("{0}{1}-{2}", BUNDLE_URL, bundlename, version.ToString());
	}

	public string GetBundleNameForPlatform(string bundlename) {
		string forPlatform = "_A";
		return bundlename.Replace("_i", forPlatform);
	}

	public string GetBundleUrl(string bundlename) {
		return BUNDLE_URL + GetBundleNameForPlatform(bundlename);
	}

	public static string GetFileUrl(string filename) {
		return BASE_URL + filename;
	}

	/// <summary>
	/// Checks if there is an assetbundle in cache that has the same cache key,
	/// i.e. has a specified name and a bigger version number
	/// </summary>
	private AssetBundle GetLoadedAssetBundle(string bundlename, int version)
	{
		string cacheKey = GetCacheKey(bundlename, version);

		AssetBundleRef bundle;
		AssetBundle loadedBundle = null;
		if(dictAssetBundleRefs.TryGetValue(cacheKey, out bundle)) {
			loadedBundle = bundle.assetBundle;
		}

		return loadedBundle;
	}

	/// <summary>
	/// Removes the callback for the given filename.
	/// Can be used to clean up in case the object that started the download
	/// gets destroyed and does not require the filename anymore
	/// </summary>
	public void CancelFileDownload(string filename) 
	{
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);

		try {
			PBConfig.BundleIndexConfig bundle = GetBundlenameForAsset(filenameWithoutExtension);
			if(bundle != null && bundleCallbacks.ContainsKey(bundle.bundlename)) {
				bundleCallbacks[bundle.bundlename].RemoveAll(data => data.filename == filenameWithoutExtension);
			}

		} catch(Exception e) {
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// Starts the download of the specified bundle and executes the specified
	/// callback once it has finished.  This method allows to preload a bundle
	/// in a way that when a specific file is to be downloaded it checks if
	/// the bundle has already been downloaded so there is no need to download it again
	/// The callback parameter maybe be null
	/// </summary>
	public void AddBundleToQueue(string bundlename, int version, AssetDownloadManager.BundleDownloadedComplete callback, 
	                                        AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)
	{
		AssetBundle bundle = GetLoadedAssetBundle(bundlename, version);

		if(bundle == null) 
		{
			
			CallbackData data = new CallbackData(callback, progressCallback);
			
			// check if this is the first one to request the download of this bundle
			// other whise ignore it and just add the callback
			if(!bundleCallbacks.ContainsKey(bundlename))
			{
				bundleCallbacks[bundlename] = new List<CallbackData>(){data};
				adm.AddBundleToQueue(bundlename, version, ExecuteCallbacks, priority);
			}
			else 
			{
				bundleCallbacks[bundlename].Add(data);
			}
		}
		else {
			if(callback != null) {
				callback(bundlename, version, bundle);
			}
		}
	}

	/// <summary>
	/// Starts the downloading task of the given bundle with version
	/// Check whether the bundle is already been downloaded and if it's not
	/// then pass the callback to it
	/// Otherwise, queue it and check if there isnt a request for it already
	/// in which case, waits to the callback of the execution
	/// Once it's been downloaded and cached, it executes the given callback
	/// </summary>
	public void LoadBundleAsync(string bundlename, int version, ResponseCallback callback, ProgressCallback progressCallback = null)
	{
		AssetBundle bundle = GetLoadedAssetBundle(bundlename, version);

		if(bundle == null) {
			StartAssetsDownload(bundlename, version, null, null, callback, AssetDownloadManager.Priority.NORMAL, progressCallback);
		} else if(callback != null) {
			callback(bundle);
		}
	}

	public void LoadAssetAsync(string filename, ResponseCallback callback,
	                             AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) 
	{
		LoadAssetAsync<UnityEngine.Object>(filename, callback, priority, progressCallback);
	}

	/// <summary>
	/// Loads a file with the given name in a specified folder
	/// It checks binary folder first, then persistent and then it checks
	/// the cache path
	/// </summary>
	public void LoadFileAsync(string filename, LoadFileCallback callback,
	                                          SaveMode saveMode = SaveMode.CACHE,
	                                          AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL)
	{
		if(FileExistsInBinary(filename)) {
			callback(filename, GetBinaryPath(filename));
		} else if(FileExistsInPath(GetPersistentPath(filename))) {
			callback(filename, GetPersistentPath(filename));
		} else if(FileExistsInPath(GetCachePath(filename))) {
			callback(filename, GetCachePath(filename));
		} else {
			StartFileDownload(filename, callback, saveMode, priority);
		}
	}

	private string GetBinaryPath(string filename) {
		return String.Format("{0}/{1}", Application.streamingAssetsPath, filename);
	}

	private string GetPersistentPath(string filename) {
		return String.Format("{0}/{1}", Application.persistentDataPath, filename);
	}

	public static string GetCachePath(string filename) {
		bool isAUrl = filename.StartsWith("http://") || filename.StartsWith("https://");
		return String.Format("{0}/{1}", Application.temporaryCachePath,
			isAUrl ? AssetDownloadManager.FileInfo.GenerateChecksumForContent(filename, false) : filename);
	}

	private bool FileExistsInBinary(string filename) {
		string path = GetBinaryPath(filename);
		bool exists = false;
		WWW www = new WWW(path);
		while(!www.isDone) {
			// wait until the file is loaded
		}
		if(string.IsNullOrEmpty(www.error)) {
			exists = true;
		}
		www.Dispose();
		return exists;
	}

	private bool FileExistsInPath(string path) {
		return File.Exists(path);
	}

	/// <summary>
	/// It checks if a given filename has a respective bundle to be loaded and loads it.
	/// If it needs to be downloaded, it downloads it and executes the callback when ready.  
	/// </summary>
	private void LoadAssetNotInResources<T>(string filename, ResponseCallback callback, 
			ErrorCallback<T> errorCallback = null,
			AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) where T : UnityEngine.Object
	{  
		// For some reason, even if the path is in the bundle index it needs to be formatted
		// to remove the extensions.  This comes from the old remote asset loader infrastructure
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);

		try {
			PBConfig.BundleIndexConfig bundle = GetBundlenameForAsset(filenameWithoutExtension);
			if(bundle != null) {

				AssetBundle loadedBundle = GetLoadedAssetBundle(bundle.bundlename, bundle.version);
				if(loadedBundle != null) {
					// the bundle is cached and then we can return the required asset
					if(callback != null) {
						UnityEngine.Object asset = loadedBundle.LoadAsset(filenameWithoutExtension, typeof(T));
						callback(asset);
					}
				} else if(bundle.dependencies != null && bundle.dependencies.Count > 0) {
					// dependencies need to be checked before downloading this bundle
					// which will also download the requested resource
					new BundleDependenciesDownloader<T>(this, bundle, filenameWithoutExtension, callback, priority, progressCallback);
				} else {
					// if there is no dependency, then download straigth from here
					// which will also download the requested resource
					StartAssetsDownload(bundle.bundlename, bundle.version, filenameWithoutExtension, typeof(T), callback, priority, progressCallback);
				}

			} else if(errorCallback != null) {
				errorCallback(filename, callback, priority);
			}
		} catch(Exception e) {
			Debug.LogException(e);
		}
	}

	/// <summary>
	/// It checks if the file is in the beloging to the resources
	/// If it's not it checks if it's been previously downloaded and executes the callback
	/// as soon as it's cached or downloads it and then executes the callback
	/// </summary>
	IEnumerator LoadAssetCoroutine<T>(string filename, ResponseCallback callback, 
		ErrorCallback<T> errorCallback = null,
		AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) where T : UnityEngine.Object
	{  
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
        string folder = System.IO.Path.GetDirectoryName(filename);

		ResourceRequest assetReq = Resources.LoadAsync<T>(string.IsNullOrEmpty(folder) ? filenameWithoutExtension :  folder + "/" + filenameWithoutExtension);
		yield return assetReq;
		// if the load from the resource is null, then is not in the binaries
		// and needs to be checked on the assetbundles and if not, downloaded
		var asset = (UnityEngine.Object)assetReq.asset;
		if(asset == null) {
			LoadAssetNotInResources(filename, callback, errorCallback, priority, progressCallback);
		} else if(callback != null) {
			callback(asset);
		}
	}

	/// <summary>
	/// Calls the load asset method without a provider callback
	/// Used to preload a specific asset available in one of the bundles
	/// </summary>
	public void PreloadAsset(string filename, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL)
	{
		LoadAssetNotInResources<UnityEngine.Object>(filename, null, null, priority);
	}

	public IRequest<T> LoadAssetAsync<T>(string filename, ResponseCallback callback, ErrorCallback<T> errorCallback,
	                                     AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) 
		where T : UnityEngine.Object
	{
		if(string.IsNullOrEmpty(filename))
		{
			#if BB_DEBUG
			Debug.LogError("Trying to load asset with invalid filename");
			#endif
			return null;
		}
		
		Request<T> request = new Request<T>(callback);
		
		ResponseCallback onAssetLoaded = null;
		if (callback != null)
		{
			onAssetLoaded = request.SetAsset;
		}
		
		StartCoroutine(LoadAssetCoroutine(filename, onAssetLoaded, errorCallback, priority, progressCallback));
		
		return request;
	}

	/// <summary>
	/// Calls the specific LoadAsset with a null error callback
	/// </summary>
	public IRequest<T> LoadAssetAsync<T>(string filename, ResponseCallback callback, 
	                                     AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) 
		where T : UnityEngine.Object
	{
		return LoadAssetAsync<T>(filename, callback, null, priority, progressCallback);
	}

	/// <summary>
	/// Checks if the given filename is in the resources
	/// Otherwise, it will try to download it (asuming it's an iamge)
	/// It startes the download and adds this downloader callback to the queue
	/// </summary>
	public IRequest<T> LoadAssetOrAsyncDownload<T>(string filename, ResponseCallback callback, 
	                                    AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null) 
		where T : UnityEngine.Object
	{
		if(string.IsNullOrEmpty(filename))
		{
			#if BB_DEBUG
			Debug.LogError("Trying to load asset with invalid filename");
			#endif
			return null;
		}

		Request<T> request = new Request<T>(callback);
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		
		// check if the object is in the resources and there is no further action left
		// but to execute the callback
		T asset = Resources.Load<T>(filenameWithoutExtension);
		if(asset == null) {
			// if not, continue the pipeline and check everything
			LoadAssetNotInResources<T>(filename, request.SetAsset, null, priority, progressCallback);
		} else {
			request.SetAsset(asset);
		}
		
		return request;
	}

	/// <summary>
	/// It downloads the image from the given filename location
	/// to the cache and once loaded executes the given callback
	/// </summary>
	public IRequest<T> LoadImageAsync<T>(string filename, ResponseCallback callback,
	                                     AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)
		where T : UnityEngine.Object
	{
		// check image is in disk
		// if not, download it
		if(string.IsNullOrEmpty(filename))
		{
			#if BB_DEBUG
			Debug.LogError("Trying to load asset with invalid filename");
			#endif
			return null;
		}
		
		Request<T> request = new Request<T>(callback);
		
		ResponseCallback onAssetLoaded = null;
		if (callback != null)
		{
			onAssetLoaded = request.SetAsset;
		}
		
		StartCoroutine(LoadAssetCoroutine<T>(filename, onAssetLoaded, LoadImageFromFile<T>, priority, progressCallback));
		
		return request;
	}

	/// <summary>
	/// To be provided as error callback when an image is required and its not in resources
	/// Download the image from the given filename to a cached file and handle to the
	/// download manager
	/// </summary>
	private void LoadImageFromFile<T>(string filename, ResponseCallback callback, AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL)
	{
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		CallbackData data = new CallbackData(filename, typeof(T), callback);

		// check if this is the first one to request the download of this bundle
		// other whise ignore it and just add the callback
		if(!bundleCallbacks.ContainsKey(filenameWithoutExtension))
		{
			bundleCallbacks[filenameWithoutExtension] = new List<CallbackData>(){data};
			LoadFileAsync(filename, ImageDownloaded, SaveMode.CACHE, priority);
		}
		else 
		{
			bundleCallbacks[filenameWithoutExtension].Add(data);
		}
	}

	private void ImageDownloaded(string filename, string path) {
		string filenameWithoutExtension = Path.GetFileNameWithoutExtension(filename);
		if(bundleCallbacks.ContainsKey(filenameWithoutExtension)) {

			Texture2D downloadedText = null;
			Sprite sprite = null;
			if(File.Exists(path)) {
				// load the data from the file and create a texture with it
				byte[] data = File.ReadAllBytes(path);
				downloadedText = new Texture2D(1, 1, TextureFormat.ARGB32, false);
				downloadedText.LoadImage(data);
				downloadedText.Apply(true, true);
			}

			foreach(CallbackData data in bundleCallbacks[filenameWithoutExtension]) {
				if(data.callback != null && data.filename != null) {
					if(data.type == typeof(Sprite)) {
						if(sprite == null && downloadedText != null)
							sprite = Sprite.Create(downloadedText, new Rect(0, 0, downloadedText.width, downloadedText.height), new Vector2(0.5f, 0.5f), 100f);
						data.callback(sprite);
					} else {
						data.callback(downloadedText);
					}
				}
			}

			bundleCallbacks.Remove(filenameWithoutExtension);
		}

	}

	/// <summary>
	/// Unloads the bundle
	/// It allows to unload all the objects that were instantiated
	/// </summary>
	public void Unload(string bundlename, int version, bool allObjects)
	{
		string cacheKey = GetCacheKey(bundlename, version);

		AssetBundleRef bundle;
		if(dictAssetBundleRefs.TryGetValue(cacheKey, out bundle)) {
			bundle.assetBundle.Unload(allObjects);
			bundle.assetBundle = null;
			dictAssetBundleRefs.Remove(cacheKey);
		}
	}

	/// <summary>
	/// Adds the bundle and its callback to the queue list
	/// </summary>
	private void StartAssetsDownload(string bundlename, int version, string filename, Type type, ResponseCallback callback, 
	                                AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL, ProgressCallback progressCallback = null)
	{
		CallbackData data = new CallbackData(filename, type, callback, progressCallback);
		
		// check if this is the first one to request the download of this bundle
		// other whise ignore it and just add the callback
		if(!bundleCallbacks.ContainsKey(bundlename))
		{
			bundleCallbacks[bundlename] = new List<CallbackData>(){data};
			adm.AddBundleToQueue(bundlename, version, ExecuteCallbacks, priority);
		}
		else 
		{
			// if it's already queued to download, then change the priority of the
			// queued bundle to the highest in order to download it as soon as possible
			bundleCallbacks[bundlename].Add(data);
			adm.ChangeBundlePriority(bundlename, version, ExecuteCallbacks, AssetDownloadManager.Priority.HIGHEST);
		}
	}

	/// <summary>
	/// Queues the downloader to get the file from the given url
	/// and once its downloaded it will say the callback with the path
	/// to the file
	/// </summary>
	private void StartFileDownload(string filename, LoadFileCallback callback,
			SaveMode saveMode,
			AssetDownloadManager.Priority priority = AssetDownloadManager.Priority.NORMAL) 
	{
		CallbackData data = new CallbackData(filename, callback);

		if(!bundleCallbacks.ContainsKey(filename))
		{
			bundleCallbacks[filename] = new List<CallbackData>(){data};
			adm.AddFileToQueue(filename,
				saveMode == SaveMode.CACHE ? GetCachePath(filename) : GetPersistentPath(filename),
				ExecuteFileCallbacks,
				priority);
		}
		else 
		{
			bundleCallbacks[filename].Add(data);
		}
	}

	/// <summary>
	/// Execute the callbacks registered for the given bundle
	/// </summary>
	private void ExecuteCallbacks(string bundlename, int version, AssetBundle bundle)
	{
		if(bundleCallbacks.ContainsKey(bundlename))
		{
			foreach(CallbackData data in bundleCallbacks[bundlename]) {
				try {
					// the request was not for a particular asset but for the bundle
					if(data.callback != null && data.filename != null) {
						UnityEngine.Object asset = null;
						if(bundle != null) {
							asset = bundle.LoadAsset(data.filename, data.type);
						}
						data.callback(asset);
					} else if(data.bundleCallback != null) {
						data.bundleCallback(bundlename, version, bundle);
					} else if(data.callback != null) {
						data.callback(bundle);
					}
					
				} catch(Exception e) {
					Debug.LogException(e);
				}
			}
			
			CacheBundle(bundlename, version, bundle);
			bundleCallbacks.Remove(bundlename);
		}
		else if(bundle != null) {
			// unload the bundle if there is no one waiting for it
			bundle.Unload(true);
		}
	}

	/// <summary>
	/// Executes the callbacks that are registered to the given path
    /// which was downloaded from the still given filename
	/// </summary>
	private void ExecuteFileCallbacks(string filename, string path) {
		if(bundleCallbacks.ContainsKey(filename)) {
			foreach(CallbackData data in bundleCallbacks[filename]) {
				if(data.fileCallback != null && data.filename != null) {
					data.fileCallback(filename, path);
				}
			}
			bundleCallbacks.Remove(filename);
		}
	}

	public void CacheBundle(string bundlename, int version, AssetBundle bundle) {
		if(bundle != null)
		{
			string cacheKey = GetCacheKey(bundlename, version);
			if(!dictAssetBundleRefs.ContainsKey(cacheKey)) {
				string url = GetBundleUrl(bundlename);
				AssetBundleRef bundleRef = new AssetBundleRef(url, version);
				bundleRef.assetBundle = bundle;
				dictAssetBundleRefs.Add(cacheKey, bundleRef);
			}
		}
	}

	private void OnDownloadProgress(string filename, int version, float progress) {
		if(bundleCallbacks.ContainsKey(filename)) {
			foreach(CallbackData data in bundleCallbacks[filename]) {
				if(data.progressCallback != null) {
					data.progressCallback(progress);
				}
			}
		}
	}

	public static IEnumerator PredownloadFileRoutine(string filename) {
	    Debug.Log("Predownloading " + filename);
	    string cachePath = GetCachePath(filename);
	    if (System.IO.File.Exists(cachePath))
	    {
	        Debug.Log("File was already in cache: " + cachePath);
	        yield break;
	    }

	    WWW www = new WWW(GetFileUrl(filename));
	    while(!www.isDone) {
	        yield return null;
	    }

	    if(string.IsNullOrEmpty(www.error)) {
	        Debug.Log("Saving file to cache");
	        System.IO.File.WriteAllBytes(cachePath, www.bytes);
	    }
	    else
	    {
	        Debug.Log("Error downloading file");
	    }
	    
	    www.Dispose();
	}

}
