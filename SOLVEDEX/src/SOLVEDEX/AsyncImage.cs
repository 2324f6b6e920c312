/*
 * Sprite version of BaseAsyncImage. It shows each loaded sprite on an Image with preserved aspect
 * and passes the sprite to an optional callback.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SOLVEDEX {
  [RequireComponent(typeof(Image))]
  public class AsyncImage : BaseAsyncImage<Sprite> {
    Image _image;

    System.Action<Sprite> _onImageLoaded;
    protected override void SubInit () {
      _image = _image ?? GetComponent<Image>() ?? gameObject.AddComponent<Image>();
      Graphic = _image;
      _image.preserveAspect = true;
    }

    public override void Clear () {
      base.Clear();
      _image.sprite = null;
    }

    public void Load (string name, System.Action<Sprite> onImageLoaded) {
      // The callback stays stored, so a later plain Load(name) reuses it.
      _onImageLoaded = onImageLoaded;
      Load(name);
    }

    protected override void OnImageLoaded (Object sprite) {
      // A non-Sprite asset leaves the current sprite in place.
      _image.sprite = sprite as Sprite ?? _image.sprite;
      _onImageLoaded.SafeInvoke((Sprite)sprite);
      base.OnImageLoaded(sprite);
    }
  }
}
