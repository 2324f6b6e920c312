/*
 * Drives the use button's look from the local player's carried weapon. Init caches the player and
 * the button and must run before Render. Each Render updates the cooldown bar from the weapon and
 * makes the button interactable only when the cooldown is nearly full. A weapon type change swaps
 * the icon sprites and starts a blink, and the button is hidden when the type is None. Becoming
 * ready starts the blink, and leaving the ready state stops it.
 */
using UnityEngine;

[RequireComponent(typeof(SimpleTouchButton))]
[RequireComponent(typeof(Touchable))]
public class UseBtnController : MonoBehaviour {
    [Header("Action powerup sprites")]
    [SerializeField]
    private Sprite _useBoomerangSprite;
    [SerializeField]
    private Sprite _useGrenadeSprite;
    [SerializeField]
    private Sprite _useGunSprite;
    [SerializeField]
    private Sprite _useRopeSprite;

    [Header("Action powerup sprites pressed")]
    [SerializeField]
    private Sprite _useBoomerangSpritePressed;
    [SerializeField]
    private Sprite _useGrenadeSpritePressed;
    [SerializeField]
    private Sprite _useGunSpritePressed;
    [SerializeField]
    private Sprite _useRopeSpritePressed;

    [Header("Other references")]
    [SerializeField]
    private SOLVEDEX.RadialProgressBar _cooldownProgressBar;
    [SerializeField]
    private SOLVEDEX.ImageBlinker _imageBlinker;

    private SimpleTouchButton _simpleTouchButton;
    private SOLVEDEX.Player _cachedLocalPlayer;
    /// <summary>
    /// Type seen on the previous Render; a difference triggers the icon change.
    /// </summary>
    private SOLVEDEX.Player.WeaponType _prevWeaponType;

    /// <summary>
    /// Starts as true, so a weapon that is ready on the first Render does not blink, while one that
    /// is not ready stops any blink.
    /// </summary>
    private bool _prevReady = true;

    public void Init(SOLVEDEX.GameState gameState) {
        _cachedLocalPlayer = gameState.GetLocalPlayer();
        _simpleTouchButton = GetComponent<SimpleTouchButton>();

        SOLVEDEX.Weapon weapon = gameState.FindCarriedWeapon(_cachedLocalPlayer);
        if (weapon != null) {
            // Without a weapon this keeps its default value, and OnWeaponChanged below receives
            // null and shows the None state.
            _prevWeaponType = weapon.WeaponType;
        }

        OnWeaponChanged(weapon);
    }

    public void Render(SOLVEDEX.GameState state) {
        SOLVEDEX.Weapon weapon = state.FindCarriedWeapon(_cachedLocalPlayer);
        // With no carried weapon, Render changes nothing. The icon, interactability and the
        // remembered ready and type values stay as they were.
        if (weapon == null) {
            return;
        }

        float progress = (float)weapon.CooldownPercent;

        // Only a progress above 0.99 counts as ready: 0.995 enables the button, and 0.5 keeps it
        // non-interactable.
        bool ready = progress > 0.99f;
        SOLVEDEX.Player.WeaponType currentWeaponType = weapon.WeaponType;

        _cooldownProgressBar.Value = progress;
        _simpleTouchButton.Interactable = ready;

        // A type change takes priority and blinks even when the new weapon is not ready. The ready
        // transitions are checked only when the type is unchanged.
        if (currentWeaponType != _prevWeaponType) {
            _imageBlinker.StartBlinking();
            OnWeaponChanged(weapon);
        } else if (ready && !_prevReady) {
            _imageBlinker.StartBlinking();
        } else if (!ready && _prevReady) {
            _imageBlinker.StopBlinking();
        }

        _prevReady = ready;
        _prevWeaponType = currentWeaponType;
    }

    private void OnWeaponChanged(SOLVEDEX.Weapon weapon) {
        SOLVEDEX.Player.WeaponType weaponType = SOLVEDEX.Player.WeaponType.None;
        if (weapon != null) {
            weaponType = weapon.WeaponType;
        }

        RefreshIcon(weaponType);
    }

    private void RefreshIcon(SOLVEDEX.Player.WeaponType weaponType) {
        bool isActive = weaponType != SOLVEDEX.Player.WeaponType.None;
        // Hides the whole button when there is no weapon; for None the switch then returns before
        // any sprite update.
        gameObject.SetActive(isActive);

        switch (weaponType) {
            case SOLVEDEX.Player.WeaponType.None: {
                return;
            }

            case SOLVEDEX.Player.WeaponType.Gun: {
                _simpleTouchButton.NormalSprite = _useGunSprite;
                _simpleTouchButton.PressedSprite = _useGunSpritePressed;
                break;
            }

            case SOLVEDEX.Player.WeaponType.Rope: {
                _simpleTouchButton.NormalSprite = _useRopeSprite;
                _simpleTouchButton.PressedSprite = _useRopeSpritePressed;
                break;
            }

            case SOLVEDEX.Player.WeaponType.PushGrenade: {
                _simpleTouchButton.NormalSprite = _useGrenadeSprite;
                _simpleTouchButton.PressedSprite = _useGrenadeSpritePressed;
                break;
            }

            case SOLVEDEX.Player.WeaponType.Boomerang: {
                _simpleTouchButton.NormalSprite = _useBoomerangSprite;
                _simpleTouchButton.PressedSprite = _useBoomerangSpritePressed;
                break;
            }

            // ForceWaveGun reuses the gun sprites. Types not listed keep the previous sprites but
            // still refresh below.
            case SOLVEDEX.Player.WeaponType.ForceWaveGun: {
                _simpleTouchButton.NormalSprite = _useGunSprite;
                _simpleTouchButton.PressedSprite = _useGunSpritePressed;
                break;
            }
        }

        // Applies the new sprites at once instead of waiting for the pressed state to change.
        _simpleTouchButton.UpdateGraphic();
    }
}
