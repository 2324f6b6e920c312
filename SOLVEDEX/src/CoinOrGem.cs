/*
 * Shows a UI image as a coin or a gem. Awake caches the Image and transform, so Init must run
 * after Awake. Init then picks the sprite and the rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinOrGem : MonoBehaviour
{
    [SerializeField]
    private Sprite _coinSprite;
    [SerializeField]
    private Sprite _gemSprite;

    private Image _image;
    private Transform _cachedTransform;

    private void Awake()
    {
        _cachedTransform = transform;
        _image = GetComponent<Image>();
    }

    /// <summary>
    /// The gem case tilts the image 45 degrees around z. The coin case resets the rotation to zero,
    /// so a reused object drops an earlier tilt.
    /// </summary>
    public void Init(bool isCoin)
    {
        if (isCoin)
        {
            _image.sprite = _coinSprite;
            _cachedTransform.localRotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else
        {
            _image.sprite = _gemSprite;
            _cachedTransform.localRotation = Quaternion.Euler(0f, 0f, 45f);
        }
    }
}
