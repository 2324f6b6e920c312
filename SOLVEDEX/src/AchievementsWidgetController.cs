/*
 * Displays one achievement tile: its icon, category icon and title, plus an Animator whose base
 * layer shows the achievement's state and whose Selection layer shows focus. Init turns the config
 * and player state into an AchievementsManager.State and pushes State and Type to the Animator. It
 * then plays either the transition clip or its idle end clip, and any state without a clip, such
 * as Hidden, goes to Suspend. SetSelection and ResetSelection toggle the focus layer, and clicks
 * reach the AchievementsScreenController only when Selectable is set. Awake caches the Animator,
 * so it must run before Init.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.GameAssets.Scripts.Context.Audio.Generic;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 618

[SelectionBase]
public class AchievementsWidgetController : MonoBehaviour
{
    private const string ACHIEVEMENT_CATEGORY_ICON_PREFIX_F = "ach_icon_";

    /// <summary>
    /// Uid reported for a tile that has no config, so a click on such a tile still sends a value.
    /// </summary>
    private static readonly string _hiddenUid = "hdn";

    [SerializeField]
    private Button _button;

    [SerializeField]
    private AsyncRawImage _icon;

    [SerializeField]
    private Image _notification;

    [SerializeField]
    private Image _checkMark;

    [SerializeField]
    private Image _back;

    [SerializeField]
    private GameObject _debug;

    [SerializeField]
    private AsyncImage _categoryIcon;

    [SerializeField]
    private Text _titleText;

    private Text _debugText;

    private AchievementsScreenController _screenController;

    private Animator _animator;

    private AchievementsManager.State _lastState;

    private bool _inFocus;

    /// <summary>
    /// Animator parameter and state hashes are computed once. The "Base Layer." names are full
    /// state paths played on layer 0, and the "Selection." ones are played on layer 1.
    /// </summary>
    private static readonly int _hashState = Animator.StringToHash("State");

    private static readonly int _hashType = Animator.StringToHash("Type");

    private static readonly int _hashSelectionControl = Animator.StringToHash("Select");

    private static readonly int _hashInitial = Animator.StringToHash("Base Layer.Initial");

    private static readonly int _hashHidden = Animator.StringToHash("Base Layer.Hidden");

    private static readonly int _hashLocked = Animator.StringToHash("Base Layer.Locking");

    private static readonly int _hashLockedIdle = Animator.StringToHash("Base Layer.Locked");

    private static readonly int _hashToWaiting = Animator.StringToHash("Base Layer.ToWatingUnlock");

    private static readonly int _hashToWaitingIdle = Animator.StringToHash("Base Layer.WatingUnlock");

    private static readonly int _hashUnlocked = Animator.StringToHash("Base Layer.Unlocking");

    private static readonly int _hashUnlockedIdle = Animator.StringToHash("Base Layer.UnlockedIdle");

    private static readonly int _hashAchieved = Animator.StringToHash("Base Layer.Achieving");

    private static readonly int _hashAchievedIdle = Animator.StringToHash("Base Layer.Achieved");

    private static readonly int _hashBronze = Animator.StringToHash("Base Layer.Rewarding_Bronze");

    private static readonly int _hashBronzeIdle = Animator.StringToHash("Base Layer.Rewarded_Bronze");

    private static readonly int _hashSilver = Animator.StringToHash("Base Layer.Rewarding_Silver");

    private static readonly int _hashSilverIdle = Animator.StringToHash("Base Layer.Rewarded_Silver");

    private static readonly int _hashGold = Animator.StringToHash("Base Layer.Rewarding_Gold");

    private static readonly int _hashGoldIdle = Animator.StringToHash("Base Layer.Rewarded_Gold");

    private static readonly int _hashSelecting = Animator.StringToHash("Selection.Selecting");

    private static readonly int _hashUnselecting = Animator.StringToHash("Selection.Unselecting");

    private Queue<string> _states = new Queue<string>();

    public AchievementsWidgetController()
    {
        // Defaults before Init: plain type, and the tile ignores clicks until a caller sets
        // Selectable.
        Type = AchievementsManager.Type.Default;
        Selectable = false;
    }

    public GameObject Debug
    {
        get
        {
            return _debug;
        }
    }

    public string Uid
    {
        get;
        private set;
    }

    /// <summary>
    /// State chosen by the last Init, which is Achieved for static icons whatever the player state;
    /// PlaySound also keys off it.
    /// </summary>
    public AchievementsManager.State LastState
    {
        get
        {
            return this._lastState;
        }
    }

    public AchievementsManager.Type Type
    {
        get;
        set;
    }

    public bool OverrideBackFrameBehavior
    {
        get;
        set;
    }

    public bool Selectable
    {
        get;
        set;
    }

    public void Init(AchievementsScreenController screenController, PBConfig.AchievementsConfig config, PBGame.AchievementsState state, bool performAnimation, bool staticIcon = false)
    {
        this._screenController = screenController;
        Uid = config == null ? _hiddenUid : config.Uid;
        // A missing state or a missing config makes the tile Hidden.
        AchievementsManager.State lastState = state == null || config == null ? AchievementsManager.State.Hidden : state.State();
        // Static icons always display as Achieved and take their Type from the config instead of
        // the default.
        _lastState = !staticIcon ? lastState : AchievementsManager.State.Achieved;

        if (staticIcon)
        {
            bool a;
            Type = config.AchievementType(out a);
        }

        // State and Type are passed to the Animator as their integer enum values.
        _animator.SetInteger(_hashState, (int)_lastState);
        _animator.SetInteger(_hashType, (int)Type);
        // The category icon name is the prefix plus the lower-cased category, e.g. Combat gives
        // ach_icon_combat.
        this._categoryIcon.Load(ACHIEVEMENT_CATEGORY_ICON_PREFIX_F + config.Category().ToString().ToLower(), false);
        this._titleText.text = config == null ? string.Empty : config.Title;

        string image = null;
        // Each listed state loads the config image, or a fallback when it is empty
        // (ach_icon_locked for Locked and Waiting, ach_icon_default otherwise). It then plays from
        // the clip start on layer 0, with performAnimation choosing the transition clip over its
        // idle end state.
        switch (_lastState)
        {
            case AchievementsManager.State.Locked:
                // Only the Locked and Waiting branches call Show on the icon before loading.
                _icon.Show();
                image = config == null || string.IsNullOrEmpty(config.Image) ? "ach_icon_locked" : config.Image;
                _icon.Load(image, true);
                _animator.Play(performAnimation ? _hashLocked : _hashLockedIdle, 0, 0f);
                break;
            case AchievementsManager.State.Waiting:
                _icon.Show();
                image = config == null || string.IsNullOrEmpty(config.Image) ? "ach_icon_locked" : config.Image;
                _icon.Load(image, true);
                _animator.Play(performAnimation ? _hashToWaiting : _hashToWaitingIdle, 0, 0f);
                break;
            case AchievementsManager.State.Unlocked:
                image = config == null || string.IsNullOrEmpty(config.Image) ? "ach_icon_default" : config.Image;
                _icon.Load(image, true);
                _animator.Play(performAnimation ? _hashUnlocked : _hashUnlockedIdle, 0, 0f);
                break;
            case AchievementsManager.State.Achieved:
                image = config == null || string.IsNullOrEmpty(config.Image) ? "ach_icon_default" : config.Image;
                _icon.Load(image, true);
                // Achieved uses a single clip pair whatever the Type; only Rewarded picks a clip
                // per type.
                _animator.Play(performAnimation ? GetAnimationHashAchieved() : GetAnimationHashAchievedIdle(), 0, 0f);
                break;
            case AchievementsManager.State.Rewarded:
                image = config == null || string.IsNullOrEmpty(config.Image) ? "ach_icon_default" : config.Image;
                _icon.Load(image, true);
                _animator.Play(performAnimation ? GetAnimationHashRewarded() : GetAnimationHashRewardedIdle(), 0, 0f);
                break;
            default:
                Suspend();
                break;
        }

        _states.Enqueue(_lastState.ToString());

        _animator.enabled = true;
        // The debug object is hidden on every Init and its Text component is cached.
        if (_debug != null)
        {
            _debug.SetActive(false);
            _debugText = _debug.GetComponent<Text>();
        }
    }

    public void Suspend()
    {
        // Resets both parameters as well as jumping to the Hidden clip, so the Animator's State
        // and Type agree with that clip.
        _animator.SetInteger(_hashState, (int)AchievementsManager.State.Hidden);
        _animator.SetInteger(_hashType, (int)AchievementsManager.Type.Default);
        _animator.Play(_hashHidden);
    }

    public void Resume()
    {
    }

    public void SetSelection()
    {
        // _inFocus stops repeated calls from restarting the Selecting clip on layer 1; the clip
        // plays only on a change from unfocused.
        if (!_inFocus)
        {
            print("_hashSelectionControl " + _hashSelectionControl);
            _animator.SetBool(_hashSelectionControl, true);
            _animator.Play(_hashSelecting, 1, 0f);
        }

        _inFocus = true;
    }

    public void ResetSelection()
    {
        // Mirror of SetSelection: the Unselecting clip plays only when the tile was focused.
        if (_inFocus)
        {
            _animator.SetBool(_hashSelectionControl, false);
            _animator.Play(_hashUnselecting, 1, 0f);
        }

        _inFocus = false;
    }

    private int GetAnimationHashAchieved()
    {
        return _hashAchieved;
    }

    private int GetAnimationHashAchievedIdle()
    {
        return _hashAchievedIdle;
    }

    private int GetAnimationHashRewarded()
    {
        // Silver and Gold have their own clips; any other Type, including Default, uses the bronze
        // clip.
        switch (Type)
        {
            case AchievementsManager.Type.Silver:
                return _hashSilver;
            case AchievementsManager.Type.Gold:
                return _hashGold;
            default:
                return _hashBronze;
        }
    }

    private int GetAnimationHashRewardedIdle()
    {
        switch (Type)
        {
            case AchievementsManager.Type.Silver:
                return _hashSilverIdle;
            case AchievementsManager.Type.Gold:
                return _hashGoldIdle;
            default:
                return _hashBronzeIdle;
        }
    }

    private void OnClick()
    {
        // Non-selectable tiles ignore taps entirely and play no sound.
        if (!Selectable)
        {
            return;
        }

        _screenController.OnAchievementSelected(Uid);
        PlaySound();
    }

    private void PlaySound()
    {
        // Unlocked and Achieved play the arrow click, and Hidden, Locked and Rewarded play the
        // locked-content tap. Any other state, such as Waiting, plays the generic select sound.
        switch (_lastState)
        {
            case AchievementsManager.State.Unlocked:
                GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
                break;
            case AchievementsManager.State.Hidden:
            case AchievementsManager.State.Locked:
            case AchievementsManager.State.Rewarded:
                GenericContext.SendPlayMessage(GenericContext.SoundType.LockedContentTap);
                break;
            case AchievementsManager.State.Achieved:
                GenericContext.SendPlayMessage(GenericContext.SoundType.ArrowButtonClick);
                break;
            default:
                GenericContext.SendPlayMessage(GenericContext.SoundType.Select);
                break;
        }
    }

    private void Awake()
    {
        _button.onClick.RemoveAllListeners();
        _button.onClick.AddListener(OnClick);
        // These images don't take pointer raycasts, so they don't block taps meant for the button.
        _notification.raycastTarget = false;
        _checkMark.raycastTarget = false;
        _back.raycastTarget = false;
        // Init drives this Animator, so Init must not be called before Awake.
        _animator = GetComponent<Animator>();
    }
}
