/*
 * Shows one football player's compact HUD entry: a character icon, the name, up to three score
 * marks and a ball marker. Setup binds the entry to a Player and subscribes to ball, kill, spawn,
 * score and connection events. The entry expands when the player takes the ball or dies, and
 * contracts on ball loss, on respawn and three seconds after setup. For the local player the dead
 * marker is a timer, whose number comes from the shared respawn frame count set by
 * SetRespawnFramesCount.
 */
using System.Collections;
using SOLVEDEX;
using UnityEngine;
using UnityEngine.UI;

public class HUDFootballPlayerInfo : MonoBehaviour
{
	private CharacterImage characterImage;

	private GameObject deadImageGo;

	private TMPro.TextMeshProUGUI timerText;

	private TMPro.TextMeshProUGUI nameText;

	private Image[] scoreImages = new Image[3];

	private GameObject smallBallImageGo;

	private Player cachedPlayer;

	private int cachedSecondsToRespawn = -1;

	/// <summary>
	/// Static, so one value set by the panel serves every entry; it must be set before a local
	/// player's death updates arrive.
	/// </summary>
	private static double respawnFramesCount;

	public static void SetRespawnFramesCount(int framesCount)
	{
		respawnFramesCount = framesCount;
	}

	private void Awake()
	{
		Transform transform = base.transform.Find("HorLayout");
		characterImage = transform.Find("CharacterImage").GetComponent<CharacterImage>();
		deadImageGo = transform.Find("DeadImage").gameObject;
		nameText = transform.Find("PlayerName").GetComponent<TMPro.TextMeshProUGUI>();
		smallBallImageGo = nameText.transform.Find("SmallBallImage").gameObject;
		Transform transform2 = transform.Find("Scores/HorLayout");
		for (int i = 0; i < scoreImages.Length; i++)
		{
			scoreImages[i] = transform2.Find("ScoreImage" + i).GetComponent<Image>();
		}
	}

	private void OnDestroy()
	{
		UnsubscribeIfNeeded();
	}

	private void UnsubscribeIfNeeded()
	{
		if (cachedPlayer != null)
		{
			cachedPlayer.OnUpdateWhileDeadEvent -= OnUpdateWhileDead;
			cachedPlayer.OnBallTakenEvent -= OnBallTaken;
			cachedPlayer.OnBallLostEvent -= OnBallLost;
			cachedPlayer.OnPlayerKilledEvent -= OnKilled;
			cachedPlayer.OnPlayerSpawnedEvent -= OnSpawned;
			cachedPlayer.OnScoreChangedEvent -= OnScoreChanged;
			cachedPlayer.OnPlayerDisconnectedEvent -= OnDisconnected;
			cachedPlayer.OnPlayerConnectedEvent -= OnConnected;
			cachedPlayer = null;
		}
	}

	public void Setup(System.Collections.IDictionary charConfig, CameraController cameraController, Player player)
	{
		characterImage.Setup(player.CharacterUid, CharacterPrefabType.UIIcon);
		nameText.text = player.Name;
		if (player.IsLocal)
		{
			// The local player's dead marker is the timer image, whose Text child shows the
			// countdown; other players use DeadImage.
			deadImageGo = base.transform.Find("HorLayout/TimerImage").gameObject;
			timerText = deadImageGo.transform.Find("Text").GetComponent<TMPro.TextMeshProUGUI>();
		}
		else
		{
			deadImageGo = base.transform.Find("HorLayout/DeadImage").gameObject;
		}
		UnsubscribeIfNeeded();
		cachedPlayer = player;
		if (player.IsLocal)
		{
			// Only the local entry has a timer text, so only it listens for the per-frame updates
			// while dead.
			player.OnUpdateWhileDeadEvent += OnUpdateWhileDead;
		}
		player.OnBallTakenEvent += OnBallTaken;
		player.OnBallLostEvent += OnBallLost;
		player.OnPlayerKilledEvent += OnKilled;
		player.OnPlayerSpawnedEvent += OnSpawned;
		player.OnScoreChangedEvent += OnScoreChanged;
		player.OnPlayerDisconnectedEvent += OnDisconnected;
		player.OnPlayerConnectedEvent += OnConnected;
		StartCoroutine(ContractCoroutine());
	}

	private IEnumerator ContractCoroutine()
	{
		yield return new WaitForSeconds(3f);
		Contract();
	}

	private void OnUpdateWhileDead(double framesSinceDead)
	{
		// Turns the frames left into whole seconds at 60 frames per second, plus one so the
		// display never shows 0 while waiting. With 300 respawn frames, 0 frames dead shows 6 and
		// 299 frames dead shows 1.
		int num = (int)((respawnFramesCount - framesSinceDead) / 60.0 + 1.0);
		// The text is rewritten only when the second changes, not on every frame.
		if (cachedSecondsToRespawn != num)
		{
			cachedSecondsToRespawn = num;
			timerText.text = cachedSecondsToRespawn.ToString();
		}
	}

	private void OnBallTaken(Player player)
	{
		smallBallImageGo.SetActive(value: true);
		Expand();
	}

	private void OnBallLost(Player player)
	{
		smallBallImageGo.SetActive(value: false);
		Contract();
	}

	private void OnKilled(Player killer, Player killed, bool finalKill)
	{
		Expand(alive: false);
	}

	private void OnSpawned(Player player)
	{
		Contract();
	}

	private void OnScoreChanged(Player player)
	{
		// A score of 1 lights ScoreImage0, a score of 2 lights ScoreImage1, and so on; scores
		// above 3 change nothing more.
		int num = player.PlayerStats.score - 1;
		if (num < 3)
		{
			Image image = scoreImages[num];
			Color color = image.color;
			// Only alpha is raised, so the image keeps its tint and unscored marks stay at the
			// prefab's alpha.
			color.a = 1f;
			image.color = color;
		}
	}

	private void OnDisconnected(Player player)
	{
		base.gameObject.SetActive(value: false);
	}

	private void OnConnected(Player player)
	{
		base.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// With alive false, the dead marker or countdown timer replaces the icon; the name is shown
	/// either way.
	/// </summary>
	private void Expand(bool alive = true)
	{
		characterImage.gameObject.SetActive(alive);
		deadImageGo.SetActive(!alive);
		nameText.gameObject.SetActive(value: true);
	}

	private void Contract()
	{
		characterImage.gameObject.SetActive(value: false);
		deadImageGo.SetActive(value: false);
		nameText.gameObject.SetActive(value: false);
	}
}
