/*
 * Shows one capture-the-flag player as a row: portrait, name, death or respawn-timer image, flag
 * icon and three score pips. Setup chooses the timer image for the local player and the dead image
 * for others, subscribes to the player's events, and collapses the row after three seconds. The
 * handlers then expand the row when the player takes a flag or dies, and collapse it on respawn or
 * flag loss. The respawn length is a static shared by all rows, which the panel sets before
 * calling Setup.
 */
using System.Collections;
using SOLVEDEX;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HUDCtfPlayerInfo : MonoBehaviour
{
    private CharacterImage characterImage;
    private GameObject deadImageGo;
    private TextMeshProUGUI timerText;
    private TextMeshProUGUI nameText;
    /// <summary>
    /// There are three pips, filled from the children ScoreImage0 to ScoreImage2 in Awake.
    /// </summary>
    private Image[] scoreImages = new Image[3];
    private GameObject smallFlagImageGo;

    /// <summary>
    /// -1 marks that no countdown value has been written yet.
    /// </summary>
    private int cachedSecondsToRespawn = -1;
    private Player cachedPlayer;
    private GameState _cachedState;
    /// <summary>
    /// Because this field is static, every row uses the last value passed to SetRespawnFramesCount.
    /// </summary>
    private static double respawnFramesCount;

    public static void SetRespawnFramesCount(int framesCount)
    {
        respawnFramesCount = framesCount;
    }
    
    private void Awake()
    {
        // Awake resolves the child objects once. Setup later replaces the dead image it finds
        // here, depending on whether the player is local.
        var rootTransform = transform.Find("HorLayout");
        characterImage = rootTransform.Find("CharacterImage").GetComponent<CharacterImage>();
        deadImageGo = rootTransform.Find("DeadImage").gameObject;
        nameText = rootTransform.Find("PlayerName").GetComponent<TextMeshProUGUI>();
        smallFlagImageGo = rootTransform.Find("SmallFlagImage").gameObject;

        var scores = rootTransform.Find("Scores/HorLayout");
        for (int i = 0; i < scoreImages.Length; i++)
        {
            scoreImages[i] = scores.Find("ScoreImage" + i).GetComponent<Image>();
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
            cachedPlayer.OnFlagTakenEvent -= OnFlagTaken;
            cachedPlayer.OnFlagLostEvent -= OnFlagLost;
            cachedPlayer.OnPlayerKilledEvent -= OnKilled;
            cachedPlayer.OnPlayerSpawnedEvent -= OnSpawned;
            cachedPlayer.OnScoreChangedEvent -= OnScoreChanged;
            cachedPlayer.OnPlayerDisconnectedEvent -= OnDisconnected;
            cachedPlayer.OnPlayerConnectedEvent -= OnConnected;
            cachedPlayer = null;
        }
    }
    
    public void Setup(IDictionary charConfig, CameraController cameraController, Player player, GameState gameState)
    {
        _cachedState = gameState;
        characterImage.Setup(player.CharacterUid, CharacterPrefabType.UIIcon, false);
        nameText.text = player.Name;

        // For the local player, deadImageGo points at the timer image, so Expand(false) shows the
        // countdown instead of the plain dead icon. Only this path sets timerText, which
        // OnUpdateWhileDead writes, and only the local player subscribes to that event.
        if (player.IsLocal)
        {
            deadImageGo = transform.Find("HorLayout/TimerImage").gameObject;
            timerText = deadImageGo.transform.Find("Text").GetComponent<TextMeshProUGUI>();
        }
        else
        {
            deadImageGo = transform.Find("HorLayout/DeadImage").gameObject;
        }

        UnsubscribeIfNeeded();
        cachedPlayer = player;
        if (player.IsLocal)
        {
            player.OnUpdateWhileDeadEvent += OnUpdateWhileDead;
        }
        player.OnFlagTakenEvent += OnFlagTaken;
        player.OnFlagLostEvent += OnFlagLost;
        player.OnPlayerKilledEvent += OnKilled;
        player.OnPlayerSpawnedEvent += OnSpawned;
        player.OnScoreChangedEvent += OnScoreChanged;
        player.OnPlayerDisconnectedEvent += OnDisconnected;
        player.OnPlayerConnectedEvent += OnConnected;
        
        // WaitForSeconds uses scaled time, so the row collapses three game seconds after Setup.
        StartCoroutine(ContractCoroutine());
    }

    IEnumerator ContractCoroutine()
    {
        yield return new WaitForSeconds(3.0f);
        Contract();
    }

    private void OnUpdateWhileDead(double normalizedTimeSinceDead)
    {
        // The remaining frames are divided by 60, and one is added before truncation, so the
        // display never reaches 0 while counting. With 300 respawn frames and 150 elapsed,
        // (300-150)/60+1 = 3.5, which shows 3.
        int secondsToRespawn = (int)((respawnFramesCount - normalizedTimeSinceDead) / 60 + 1);
        // The text is rewritten only when the whole-second value changes, not on every update.
        if (cachedSecondsToRespawn != secondsToRespawn)
        {
            cachedSecondsToRespawn = secondsToRespawn;
            timerText.text = cachedSecondsToRespawn.ToString();
        }
    }

    private void OnFlagTaken(Player player)
    {
        smallFlagImageGo.SetActive(true);
        // Taking a flag expands the row with the portrait. Being killed expands it with the dead
        // or timer image instead.
        Expand(true);
    }
    
    private void OnFlagLost(Player player)
    {
        smallFlagImageGo.SetActive(false);
        Contract();
    }
    
    private void OnKilled(Player killer, Player killed, bool finalKill)
    {
        Expand(false);
    }

    private void OnSpawned(Player player)
    {
        Contract();
    }

    private void OnScoreChanged(Player player)
    {
        // A score of 1 lights pip 0 and a score of 3 lights pip 2. Scores above 3 are skipped by
        // the check.
        int idx = player.PlayerStats.score - 1;
        if (idx < 3)
        {
            var image = scoreImages[idx];
            var color = image.color;
            // Only alpha is raised to 1, so the pip keeps its prefab color.
            color.a = 1.0f;
            image.color = color;
        }
    }

    private void OnDisconnected(Player player)
    {
        // Disconnecting hides the whole row. Reconnecting shows it again without changing which
        // child images are active.
        gameObject.SetActive(false);
    }

    private void OnConnected(Player player)
    {
        gameObject.SetActive(true);
    }
    
    private void Expand(bool alive)
    {
        characterImage.gameObject.SetActive(alive);
        deadImageGo.SetActive(!alive);
        nameText.gameObject.SetActive(true);
    }
    
    private void Contract()
    {
        characterImage.gameObject.SetActive(false);
        deadImageGo.SetActive(false);
        nameText.gameObject.SetActive(false);
    }
}
