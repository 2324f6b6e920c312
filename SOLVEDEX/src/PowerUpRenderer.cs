/*
 * Shows a power-up's sprite once its spawn timer has run out and keeps its position in sync. The
 * name-to-sprite table is static, so the first instance's Awake builds it from its own
 * _powerUpSprites and later instances reuse it.
 */
using System.Collections.Generic;
using SOLVEDEX;
using UnityEngine;

public class PowerUpRenderer : MonoBehaviour
{
    private SpriteRenderer _spriteRenderer;
    private Transform _cachedTransform;

    [SerializeField]
    private Sprite _fallbackSprite;
    [SerializeField]
    private NamedSprite[] _powerUpSprites;
    private bool _prevActive;
    private static Dictionary<string, Sprite> _staticSpritesDict;

    private void Awake()
    {
        _cachedTransform = transform;
        _spriteRenderer = GetComponentInChildren<SpriteRenderer>();
        
        if (_staticSpritesDict == null)
        {
            _staticSpritesDict = new Dictionary<string, Sprite>();
            foreach (var nsprite in _powerUpSprites)
            {
                // A duplicate name makes Dictionary.Add throw.
                _staticSpritesDict.Add(nsprite.name, nsprite.sprite);
            }
        }
    }
    
    public void Render(PowerUpObject obj)
    {
        // The sprite is looked up only on becoming visible, detected through _prevActive; unknown
        // names get _fallbackSprite.
        if (obj.spawnTimer > 0)
        {
            _spriteRenderer.gameObject.SetActive(false);
        }
        else if (!_prevActive)
        {
            _spriteRenderer.gameObject.SetActive(true);
            Sprite sprite = null;

            if (_staticSpritesDict.TryGetValue(obj.Name, out sprite))
            {
                 _spriteRenderer.sprite = sprite;
            }
            else
            {
                _spriteRenderer.sprite = _fallbackSprite;
            }
        }

        _cachedTransform.localPosition = obj.pos.ToUnityVector();

        _prevActive = _spriteRenderer.gameObject.activeSelf;
    }
}
