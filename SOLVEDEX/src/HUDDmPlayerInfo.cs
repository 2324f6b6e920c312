/*
 * Drives one player's slot in the deathmatch HUD. Awake looks up the child widgets by path, and
 * Init binds the slot to a Player: it shows either an avatar or a character icon with the name,
 * then subscribes to that player's spawn, kill, disconnect and message events, and in HotPotato
 * mode to bomb handovers. A kill runs two DOTween sequences side by side, a shake then flicker on
 * the hex panel and a timed flicker on the health icons, and the health sequence redraws the
 * remaining health when it completes. On disconnect the slot waits for the hex sequence to finish,
 * then greys out. UnsubscribeIfNeeded runs before rebinding and on destroy, so the old player's
 * events stop reaching this slot.
 */
using Assets.GameAssets.Scripts.Context.Audio;
using SOLVEDEX;
using DG.Tweening;
using PBConfig;
using UnityEngine;
using UnityEngine.UI;

public class HUDDmPlayerInfo : MonoBehaviour
{
	/// <summary>
	/// Colour the hex and health icons flicker towards, and the final hex colour of a disconnected
	/// slot.
	/// </summary>
	[SerializeField]
	private Color deadPlayerColor;

	[Space(5f)]
	[Header("Delays")]
	[SerializeField]
	private float _delayBeforeShake;

	[SerializeField]
	private float _delayBeforeFlickering;

	/// <summary>
	/// Captured from the hex image in Awake, so the prefab's colour becomes the alive colour
	/// restored on spawn and at the end of each flicker.
	/// </summary>
	private Color alivePlayerHexColor;

	private Image playerHexImage;

	private GameObject diedImageGo;

	private HUDAvatarImage hudAvatarImage;

	private CharacterImage characterImage;

	private TMPro.TextMeshProUGUI nameText;

	/// <summary>
	/// Filled from children Health0 to Health2; UpdateHealth shows the first N of them, so at most
	/// three health points are drawn.
	/// </summary>
	private Image[] healthImages = new Image[3];

	private GameState _cachedGameState;

	private Player _cachedPlayer;

	private CameraController cameraController;

	private int lastMessageCount;

	private InGameMessagesHelper messageHelper;

	private BubbleSpeech bubbleSpeech;

	private Animator _bloodSplatterAnimator;

	private GameObject _bombImageGo;

	/// <summary>
	/// Kept so OnDisconnectedRoutine can wait for a running kill animation before starting its own
	/// fade.
	/// </summary>
	private Sequence _hexTweenSequence;

	private Sequence _healthTweenSequence;

	private TMPro.TextMeshProUGUI _hpText;

	/// <summary>
	/// Returns -1 while no player is bound; the panel compares this value with player ids to find a
	/// slot.
	/// </summary>
	public int CachedPlayerId => _cachedPlayer == null ? -1 : _cachedPlayer.OwnerId;

	[Space(5f)]
	[Header("Shake")]
	[SerializeField]
	private float _shakeDuration = 0.5f;

	[SerializeField]
	private float _shakeStrength = 9f;

	[SerializeField]
	private int _shakeVibrabo = 30;

	[SerializeField]
	private bool _shakeFadeOut = true;

	[Space(5f)]
	[Header("Flickering")]
	[SerializeField]
	private int _flicksCount = 3;

	[SerializeField]
	private float _fadeOutFlickeringTime = 0.1f;

	[SerializeField]
	private float _fadeInFlickeringTime = 0.1f;

	private void Awake()
	{
		Transform transform = base.transform;
		playerHexImage = transform.Find("ImagePanel").GetComponent<Image>();
		alivePlayerHexColor = playerHexImage.color;
		diedImageGo = transform.Find("ImagePanel/DiedImage").gameObject;
		hudAvatarImage = transform.Find("ImagePanel/AvatarMask/AvatarImage").GetComponent<HUDAvatarImage>();
		characterImage = transform.Find("ImagePanel/CharacterImage").GetComponent<CharacterImage>();
		nameText = transform.Find("NameText").GetComponent<TMPro.TextMeshProUGUI>();
		_hpText = transform.Find("Health/HPText").GetComponent<TMPro.TextMeshProUGUI>();
		Transform transform2 = transform.Find("Health");
		for (int i = 0; i < healthImages.Length; i++)
		{
			// Children must be named Health0, Health1 and Health2; Find returns null for a missing
			// one and GetComponent then throws.
			healthImages[i] = transform2.Find("Health" + i).GetComponent<Image>();
		}
		_bloodSplatterAnimator = transform.Find("Blood").GetComponent<Animator>();
		_bombImageGo = transform.Find("Health/BombIcon").gameObject;
		bubbleSpeech = transform.Find("HudBubbleSpeech").GetComponent<BubbleSpeech>();
	}

	private void OnDestroy()
	{
		UnsubscribeIfNeeded();
	}

	private void UnsubscribeIfNeeded()
	{
		// The field is null after an earlier unbind, so repeat calls from Init and OnDestroy do
		// nothing.
		if (_cachedPlayer != null)
		{
			_cachedPlayer.OnPlayerSpawnedEvent -= OnSpawned;
			_cachedPlayer.OnPlayerKilledEvent -= OnKilled;
			_cachedPlayer.OnPlayerDisconnectedEvent -= OnDisconnected;
			_cachedPlayer.OnMessageDispatchedEvent -= OnMessageDispatched;
			// The bomb event exists only on HotPotato, so this mode check and cast mirror the
			// subscription in Init.
			if (_cachedGameState.gameMode.GetGameMode() == GameMode.HotPotato && _cachedGameState.gameMode is HotPotato hotPotato)
			{
				hotPotato.OnBombGivenToPlayer -= OnBombGivenToPlayer;
			}
			_cachedPlayer = null;
			_cachedGameState = null;
		}
	}

	public void Init(GameState gameState, Player player, AppController appController, CameraController cameraController, InGameMessagesHelper messageHelper)
	{
		this.cameraController = cameraController;
		this.messageHelper = messageHelper;
		// Drops the previous player's handlers before rebinding; without this a reused slot would
		// react to two players.
		UnsubscribeIfNeeded();
		_cachedGameState = gameState;
		_cachedPlayer = player;
		// An avatar counts only when the string is non-empty and not "None"; otherwise the
		// character icon is shown instead.
		bool flag = !string.IsNullOrEmpty(player.Avatar) && !player.Avatar.Equals("None");
		characterImage.gameObject.SetActive(!flag);
		hudAvatarImage.transform.parent.gameObject.SetActive(flag);
		if (flag)
		{
			hudAvatarImage.Setup(player.Avatar);
		}
		else
		{
			characterImage.Setup(player.CharacterUid, CharacterPrefabType.UIIcon);
		}
		nameText.text = player.Name;
		// A negative colour index leaves the current outline and underlay colours unchanged.
		if (player.coloridx >= 0)
		{
			nameText.fontMaterial.SetColor("_OutlineColor", appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
			nameText.fontMaterial.SetColor("_UnderlayColor", appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
			_hpText.fontMaterial.SetColor("_OutlineColor", appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
			_hpText.fontMaterial.SetColor("_UnderlayColor", appController.AppSettings.GetPlayerTitleOutlineColor(player.coloridx));
		}
		player.OnPlayerSpawnedEvent += OnSpawned;
		player.OnPlayerKilledEvent += OnKilled;
		player.OnPlayerDisconnectedEvent += OnDisconnected;
		player.OnMessageDispatchedEvent += OnMessageDispatched;
		if (gameState.gameMode.GetGameMode() == GameMode.HotPotato && gameState.gameMode is HotPotato hotPotato)
		{
			hotPotato.OnBombGivenToPlayer += OnBombGivenToPlayer;
		}
	}

	private void OnBombGivenToPlayer(Player player)
	{
		// The event fires for whichever player receives the bomb, so every slot hides its icon
		// unless the id is its own player's.
		_bombImageGo.SetActive(player.OwnerId == _cachedPlayer.OwnerId);
	}

	private void OnSpawned(Player player)
	{
		SetDeadImage(value: false);
		playerHexImage.color = alivePlayerHexColor;
	}

	private void OnKilled(Player killer, Player killed, bool finalKill)
	{
		SetDeadImage(value: true);
		_bloodSplatterAnimator.SetTrigger("Killed");
		// Hex sequence: wait, shake the died image, wait again, then fade to deadPlayerColor and
		// back _flicksCount times. With the defaults of 3 flicks at 0.1 s each way, the flicker
		// lasts 0.6 s.
		_hexTweenSequence = DOTween.Sequence();
		_hexTweenSequence.AppendInterval(_delayBeforeShake);
		_hexTweenSequence.Append(diedImageGo.transform.DOShakePosition(_shakeDuration, _shakeStrength, _shakeVibrabo, 90f, snapping: false, _shakeFadeOut));
		_hexTweenSequence.AppendInterval(_delayBeforeFlickering);
		for (int i = 1; i <= _flicksCount; i++)
		{
			_hexTweenSequence.Append(DOTween.To(() => playerHexImage.color, delegate(Color color)
			{
				playerHexImage.color = color;
			}, deadPlayerColor, _fadeOutFlickeringTime));
			_hexTweenSequence.Append(DOTween.To(() => playerHexImage.color, delegate(Color color)
			{
				playerHexImage.color = color;
			}, alivePlayerHexColor, _fadeInFlickeringTime));
		}
		// Plays no shake, but pads with the same three intervals so its flicker starts at the same
		// moment as the hex flicker.
		_healthTweenSequence = DOTween.Sequence();
		_healthTweenSequence.AppendInterval(_delayBeforeShake);
		_healthTweenSequence.AppendInterval(_shakeDuration);
		_healthTweenSequence.AppendInterval(_delayBeforeFlickering);
		for (int j = 1; j <= _flicksCount; j++)
		{
			_healthTweenSequence.Append(DOTween.To(GetHealthColor, SetHealthColor, deadPlayerColor, _fadeOutFlickeringTime));
			_healthTweenSequence.Append(DOTween.To(GetHealthColor, SetHealthColor, Color.white, _fadeInFlickeringTime));
		}
		// Health is read only after the flicker ends, from the killed player for the current mode,
		// so the icons drop after the animation.
		_healthTweenSequence.OnComplete(delegate
		{
			UpdateHealth(killed.GetHealth(_cachedGameState.gameMode));
		});
	}

	private void UpdateHealth(int health)
	{
		// For a health of 2, Health0 and Health1 stay visible and Health2 is hidden; zero or less
		// hides all three.
		for (int i = 0; i < healthImages.Length; i++)
		{
			healthImages[i].gameObject.SetActive(i < health);
		}
		// The decrement sound plays only once Init has been given a camera controller.
		if (cameraController != null)
		{
			LevelProcessContext.SendPlayMessage(LevelProcessContext.SoundType.HpDecrement);
		}
	}

	private void SetDeadImage(bool value)
	{
		// The dead marker and the character icon are shown one at a time; the avatar mask is not
		// changed here.
		diedImageGo.SetActive(value);
		characterImage.gameObject.SetActive(!value);
	}

	private Color GetHealthColor()
	{
		// All icons are coloured together by SetHealthColor, so the first icon's colour stands for
		// all of them.
		return healthImages[0].color;
	}

	private void SetHealthColor(Color color)
	{
		Image[] array = healthImages;
		foreach (Image image in array)
		{
			image.color = color;
		}
	}

	private void OnDisconnected(Player player)
	{
		// Unity cannot start a coroutine on an inactive object, so a hidden slot skips the
		// disconnect visuals.
		if (base.gameObject.activeInHierarchy)
		{
			StartCoroutine(OnDisconnectedRoutine());
		}
	}

	private System.Collections.IEnumerator OnDisconnectedRoutine()
	{
		// Waiting keeps this fade from fighting the kill flicker, since both write the hex colour.
		if (_hexTweenSequence != null)
		{
			yield return _hexTweenSequence.WaitForCompletion();
		}
		SetDeadImage(value: true);
		Image[] array = healthImages;
		foreach (Image image in array)
		{
			image.gameObject.SetActive(value: false);
		}
		DOTween.To(() => playerHexImage.color, delegate(Color color)
		{
			playerHexImage.color = color;
		}, deadPlayerColor, _fadeOutFlickeringTime);
	}

	private void OnMessageDispatched(Player player)
	{
		// The event can fire again for the same message, so only a changed messageCount counts as
		// a new one; the last count is stored on this slot.
		if (player.messageCount != lastMessageCount)
		{
			lastMessageCount = player.messageCount;
			// A bubble is shown only when the player is dead or their tile is off camera.
			if (player.IsDead() || !cameraController.IsTilePosVisible(player.pos))
			{
				GameMode gameMode = _cachedGameState.gameMode.GetGameMode();
				System.Collections.Generic.List<InGameMessageConfig> messagesForGameMode = messageHelper.GetMessagesForGameMode(gameMode);
				// MessageId indexes the mode's message list; an id past its end is logged and no
				// message is shown.
				if (player.MessageId > messagesForGameMode.Count - 1)
				{
					Debug.LogErrorFormat("message number {0} not found for game mode {1}", player.MessageId, gameMode);
				}
				else
				{
					bubbleSpeech.ShowMessage(messagesForGameMode[player.MessageId]);
				}
			}
		}
	}
}
