/*
 * Base component that requests an asset by name from RemoteAssetLoader. It shows an optional
 * loading prefab while the request is pending and enables the Graphic once the asset arrives.
 * Subclasses provide Graphic in SubInit and put the asset on it before calling base.OnImageLoaded.
 * Only one request is kept: each Load or Clear cancels the previous one.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
  public abstract class BaseAsyncImage<T> : MonoBehaviour where T : Object {
    public GameObject loadingActivityPrefab;
    protected Graphic Graphic;

    /// <summary>
    /// The pending request, null once it completes or is cancelled.
    /// </summary>
    RemoteAssetLoader.IRequest<T> _imageRequest;
    RemoteAssetLoader _remoteAssetLoader;
		GameObject _loadingActivity;
    bool _isInit;

    protected abstract void SubInit ();

    void Awake () {
      Init(true);
    }

    /// <summary>
    /// Runs SubInit once. Called with force false it does nothing, so Load(name) depends on Awake
    /// having already initialised the component. The graphic stays hidden until an asset loads.
    /// </summary>
    protected void Init (bool force) {
      if (_isInit || !force) return;
      SubInit();
      Graphic.enabled = false;
      _isInit = true;
    }

    protected virtual void OnDestroy () {
      StopRequest();
      _remoteAssetLoader = null;
      loadingActivityPrefab =null;
    }

    public virtual void Load (string name, bool force = false) {
      Init(force);
      StopRequest();
      // Loads at the highest download priority; the result arrives through OnImageLoaded.
      _imageRequest = GetRal().LoadImageAsync<T>(name, OnImageLoaded, AssetDownloadManager.Priority.HIGHEST, null);
      ShowLoadingActivity();
    }

    public virtual void Clear () {
      Init(true);
      StopRequest();
      Graphic.enabled = false;
    }

    protected RemoteAssetLoader GetRal () {
      return _remoteAssetLoader ?? (_remoteAssetLoader = RemoteAssetLoader.Instance);
    }

    /// <summary>
    /// Cancels the pending request and removes the loading indicator. It runs before each load, on
    /// Clear, on destroy and after a load finishes.
    /// </summary>
    protected void StopRequest () {
      if (_imageRequest != null) {
        _imageRequest.Cancel();
        _imageRequest = null;
      }
      HideLoadingActivity();
    }

    /// <summary>
    /// Clearing the request after the asset arrives also hides the loading indicator.
    /// </summary>
    protected virtual void OnImageLoaded (Object sprite) {
      Graphic.enabled = true;
      StopRequest();
    }

    /// <summary>
    /// Creates at most one indicator, as a child of this transform, and only when a prefab is set.
    /// </summary>
    protected void ShowLoadingActivity () {
			if (_loadingActivity != null) return;
			if (loadingActivityPrefab == null) return;
			_loadingActivity = Instantiate(loadingActivityPrefab, transform, false);
		}

		protected void HideLoadingActivity () {
			if (_loadingActivity == null) return;
			Destroy(_loadingActivity);
			_loadingActivity = null;
		}
  }
}
