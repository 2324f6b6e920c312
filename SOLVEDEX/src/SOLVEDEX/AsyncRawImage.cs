/*
 * Texture2D version of BaseAsyncImage that shows textures on a RawImage. It adds tint access,
 * show/hide, and loading of a local file through a coroutine. Both remote and file loads end in
 * OnImageLoaded, which assigns the texture, calls the stored callback and lets the base enable the
 * graphic.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace SOLVEDEX {
	[RequireComponent(typeof(RawImage))]
	public class AsyncRawImage : BaseAsyncImage<Texture2D> {
		RawImage _rawImage;

		public Color TintColor {
			get { return _rawImage.color; }
			set { _rawImage.color = value; }
		}

		System.Action<Texture2D> _onImageLoaded;
		protected override void SubInit () {
			_rawImage = GetComponent<RawImage>() ?? gameObject.AddComponent<RawImage>();
			Graphic = _rawImage;
		}

		public override void Clear () {
			base.Clear();
			_rawImage.texture = null;
		}

		/// <summary>
		/// Turns off rendering, raycasts and this component together; Show reverses each of them.
		/// </summary>
		public void Hide() {
			_rawImage.raycastTarget = false;
			_rawImage.enabled = false;
			Graphic.raycastTarget = false;
			enabled = false;
		}

		public void Show() {
			enabled = true;
			Graphic.raycastTarget = true;
			_rawImage.enabled = true;
			_rawImage.raycastTarget = true;
		}

		public void Load (string name, System.Action<Texture2D> onImageLoaded) {
			_onImageLoaded = onImageLoaded;
			Load(name);
		}

		public void LoadFile (string filename, MonoBehaviour coroutineHolder = null) {
            // Cancelling any pending remote request keeps it from overwriting the file texture
            // later.
            Init(true);
            StopRequest();

			// A different holder lets the coroutine run when this object cannot host it, since
			// Unity starts coroutines only on active behaviours.
			if (coroutineHolder == null) coroutineHolder = this;
			coroutineHolder.StartCoroutine(LoadFileRoutine(filename));
		}

		protected override void OnImageLoaded (Object asset) {
			var tex = asset as Texture2D;
			// Null checks let a failed or destroyed load still reach the callback, with null.
			if (_rawImage != null && tex != null) {
				_rawImage.texture = tex;
			}

			_onImageLoaded.SafeInvoke(tex);
			base.OnImageLoaded(asset);
		}

		IEnumerator LoadFileRoutine (string filename) {
			var www = new WWW("file://" + filename);
			yield return www;

			// On error nothing is assigned and the graphic keeps its previous state; the WWW is
			// disposed either way.
			if (gameObject != null && string.IsNullOrEmpty(www.error)) {
				OnImageLoaded(www.textureNonReadable);
			}

			www.Dispose();
		}
	}
}
