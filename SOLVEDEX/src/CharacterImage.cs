/*
 * Builds and drives a Spine character portrait in the UI. A Setup call destroys any previous
 * instance and looks up the character through a shared static manager. It then loads the matching
 * prefab from Resources under this object, caches its SkeletonGraphic and sound component, and
 * applies a tier skin. Animation, sound, tint and height calls all read those cached components,
 * so SetManager must run first and Setup before the rest. Clear tears the instance down and resets
 * the stored UID so the next Setup rebuilds it.
 */
using System;
using System.Linq;
using SOLVEDEX;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class CharacterImage : MonoBehaviour
{
    /// <summary>
    /// Shared by every instance and null until SetManager runs, so Setup before then throws a
    /// NullReferenceException.
    /// </summary>
    private static CharactersManager _charactersManager;

    private GameObject _imageGo;
    private SkeletonGraphic _skeletonGraphic;

    private UICharacterSounds _uiCharacterSounds;

    public bool CanPlayIdleSound { get; set; }

    private RectTransform _charRect;

    /// <summary>
    /// Only the UID is compared, so a repeat call for the same character with a different prefab
    /// type, skin or tier returns without changes.
    /// </summary>
    private string _currentCharacterUID;

    public static void SetManager(CharactersManager charactersManager)
    {
        _charactersManager = charactersManager;
    }

    public CharacterImage SetupOverrideUiSkin(string charUid, string overrideSkinUid)
    {
        if (charUid == _currentCharacterUID)
        {
            return this;
        }

        // The old instance is destroyed before the lookup, so an unknown UID still leaves the
        // image empty and returns early.
        if (_imageGo != null)
        {
            Destroy(_imageGo);
        }

        var character = _charactersManager.GetCharacter(charUid);
        if (character == null)
        {
            return this;
        }

        _currentCharacterUID = charUid;

        var prefabName = character.GetUISkinPrefabName(overrideSkinUid);
        SetupCharacterPrefab(prefabName);

        // Tier 1 is passed explicitly, so an override skin gets the skin name mapped from tier 1
        // rather than the character's stored TierName.
        SetTier(1);

        return this;
    }

    public CharacterImage Setup(string charUid, CharacterPrefabType prefabType,
        bool forbidSkinOverride = false, int tierNumber = -1)
    {
        if (charUid == _currentCharacterUID)
        {
            return this;
        }

        if (_imageGo != null)
        {
            Destroy(_imageGo);
        }

        var character = _charactersManager.GetCharacter(charUid);
        if (character == null)
        {
            return this;
        }

        _currentCharacterUID = charUid;

        var prefabName = character.GetPrefabName(prefabType, forbidSkinOverride);
        SetupCharacterPrefab(prefabName);

        SetTier(tierNumber);

        return this;
    }

    private void SetupCharacterPrefab(string prefabName)
    {
        var prefab = Resources.Load<GameObject>(prefabName);
        if (prefab == null)
        {
            Debug.LogErrorFormat("Character prefab {0} is not found", prefabName);
            return;
        }

        _imageGo = Instantiate(prefab);
        _imageGo.transform.SetParent(transform, false);

        _skeletonGraphic = _imageGo.GetComponent<SkeletonGraphic>();
        _uiCharacterSounds = _imageGo.GetComponent<UICharacterSounds>();
    }

    private void SetTier(int tierNumber)
    {
        if (_skeletonGraphic == null)
        {
            return;
        }

        if (_currentCharacterUID == null)
        {
            Debug.LogErrorFormat("Character is not setup");
            return;
        }

        var character = _charactersManager.GetCharacter(_currentCharacterUID);
        // Zero or a negative tier (the default -1) selects the character's stored TierName; a
        // positive one, such as 3, is mapped through CharacterHelper. A name the skeleton lacks
        // falls back to DefaultCharacterTier.
        var skinName = tierNumber <= 0 ? character.TierName : CharacterHelper.TierToSpineSkinName(tierNumber);
        var skin = _skeletonGraphic.SkeletonData.FindSkin(skinName);

        if (skin != null)
        {
            _skeletonGraphic.Skeleton.SetSkinReplaceAttachments(skin);
        }
        else
        {
            _skeletonGraphic.Skeleton.SetSkinReplaceAttachments(CharacterKeyConstants.DefaultCharacterTier);
        }

        // Fires on every completed animation entry, but the flag is reset after playing, so the
        // idle sound plays once each time CanPlayIdleSound is set.
        _skeletonGraphic.AnimationState.Complete +=
            entry =>
            {
                if (CanPlayIdleSound)
                {
                    PlayIdleSound();
                    CanPlayIdleSound = false;
                }
            };
    }

    public void PlayIdleSound()
    {
        PlaySound("Idle");
    }

    public void Clear()
    {
        if (_imageGo == null)
        {
            return;
        }

        Destroy(_imageGo);
        // Nulling the cached components makes PlaySound and SetAnimation log instead of touching
        // the destroyed instance.
        _imageGo = null;
        _skeletonGraphic = null;
        _uiCharacterSounds = null;

        _currentCharacterUID = null;
        CanPlayIdleSound = false;
    }

    public void PlaySound(string sound)
    {
        if (_uiCharacterSounds == null)
        {
            Debug.LogError("Can not find ui character sounds component in " + (_imageGo != null ? _imageGo.name : gameObject.name));
            return;
        }

        _uiCharacterSounds.PlaySound(sound);
    }

    public void StopSound()
    {
        _uiCharacterSounds.StopSound();
    }

    public void SetAnimation(CharacterAnimation characterAnimation)
    {
        var anim = characterAnimation.ToString();

        if (_skeletonGraphic == null)
        {
            Debug.LogWarning("Can not find skeleton graphic in " + (_imageGo != null ? _imageGo.name : gameObject.name));
            return;
        }

        // The match is by exact name, so CharacterAnimation member names must equal the Spine
        // animation names; a match loops on track 0.
        var haveAnimation =
            _skeletonGraphic.SkeletonData.animations.Any(a => a.Name == anim);

        if (haveAnimation)
        {
            _skeletonGraphic.AnimationState.SetAnimation(0, anim, true);
        }
        else
        {
            Debug.LogWarning("Can not find animation " + anim + " in " + gameObject.name);
        }
    }

    public void TintCharacterSkin(Color color)
    {
        var skeleton = _imageGo.GetComponent<SkeletonGraphic>();
        foreach (var slot in skeleton.Skeleton.Slots)
        {
            var slotName = slot.Data.Name;
            // Only slots whose names start with "T_" are recoloured, and alpha is left as it was.
            if (slotName.StartsWith("T_"))
            {
                slot.r = color.r;
                slot.g = color.g;
                slot.b = color.b;
            }
        }
    }

    public float GetCharacterHeight()
    {
        // Returns the height of the skeleton's main texture in pixels, not the drawn size, or 0
        // when no image is built.
        return _skeletonGraphic != null ? _skeletonGraphic.mainTexture.height : 0;
    }

    public SkeletonGraphic GetCharacterSkeleton()
    {
        return _skeletonGraphic;
    }
}
