/*
 * Fills the football HUD from a TeamFootball game state. Init wires both ball indicators, shares
 * the respawn frame count with all player entries, puts team 1 players in the left column and
 * everyone else in the right, and hides unused entries. Update shows the remaining match time once
 * it is 30 seconds or less.
 */
using SOLVEDEX;
using UnityEngine;

public class HUDFootballPlayersInfoPanel : HUDBasePlayersInfoPanel
{
	private HUDFootballPlayerInfo[] leftPlayerInfos = new HUDFootballPlayerInfo[3];

	private HUDFootballPlayerInfo[] rightPlayerInfos = new HUDFootballPlayerInfo[3];

	private TMPro.TextMeshProUGUI matchRemainingTime;

	private BallImage leftBallImage;

	private BallImage rightBallImage;

	private TeamFootball cachedFootballGameMode;

	private void Awake()
	{
		Transform transform = base.transform;
		matchRemainingTime = transform.Find("MatchRemainingTime/MatchRemainingTimeText").GetComponent<TMPro.TextMeshProUGUI>();
		leftBallImage = transform.Find("LeftTeam/BallImage").GetComponent<BallImage>();
		rightBallImage = transform.Find("RightTeam/BallImage").GetComponent<BallImage>();
		for (int i = 0; i < leftPlayerInfos.Length; i++)
		{
			leftPlayerInfos[i] = transform.Find("LeftTeam/VerLayout/FootballPlayerInfo" + i).GetComponent<HUDFootballPlayerInfo>();
		}
		for (int j = 0; j < rightPlayerInfos.Length; j++)
		{
			rightPlayerInfos[j] = transform.Find("RightTeam/VerLayout/FootballPlayerInfo" + j).GetComponent<HUDFootballPlayerInfo>();
		}
	}

	public override void Init(AppController appController, CameraController cameraController, GameState gameState, InGameMessagesHelper messageHelper)
	{
		cachedFootballGameMode = (TeamFootball)gameState.gameMode;
		// The left indicator is tied to base 1 and the right indicator to base 0.
		leftBallImage.Setup(cachedFootballGameMode.Ball, cachedFootballGameMode.Bases[1]);
		rightBallImage.Setup(cachedFootballGameMode.Ball, cachedFootballGameMode.Bases[0]);
		// Set before the entries are bound, so their countdowns use this mode's respawn time.
		HUDFootballPlayerInfo.SetRespawnFramesCount(cachedFootballGameMode.RespawnFramesCount);
		// num and num2 count the players placed so far on the left and right; each column holds
		// three entries.
		int num = 0;
		int num2 = 0;
		System.Collections.IDictionary charConfig = appController.Config.Get<PBConfig.CharacterConfig>();
		for (int i = 0; i < gameState.players.Count; i++)
		{
			Player player = gameState.players[i];
			if (player.team == 1)
			{
				leftPlayerInfos[num].Setup(charConfig, cameraController, player);
				num++;
			}
			else
			{
				rightPlayerInfos[num2].Setup(charConfig, cameraController, player);
				num2++;
			}
		}
		// Entries past the filled count are hidden; with two team 1 players, only left entry 2 is
		// hidden.
		for (int j = num; j < 3; j++)
		{
			leftPlayerInfos[j].gameObject.SetActive(value: false);
		}
		for (int k = num2; k < 3; k++)
		{
			rightPlayerInfos[k].gameObject.SetActive(value: false);
		}
	}

	private void Update()
	{
		// Before the last 30 seconds, the timer panel keeps whatever active state it already has.
		if (cachedFootballGameMode.MatchRemainingTime <= 30.0)
		{
			if (!matchRemainingTime.transform.parent.gameObject.activeSelf)
			{
				matchRemainingTime.transform.parent.gameObject.SetActive(value: true);
			}
			// Convert.ToInt32 rounds to the nearest integer, so adding 0.5 first makes 12.4
			// seconds show as 13.
			matchRemainingTime.text = System.Convert.ToInt32(cachedFootballGameMode.MatchRemainingTime + 0.5).ToString();
		}
	}
}
