/*
 * Detects battle awards during a match by comparing each update's GameState with what a tracker
 * saw on the previous update. Awards are announced through an event carrying the award Uid and the
 * player's OwnerId. CreateBattleAward maps a config's enum name to a tracker class, then Init
 * loads its Uid and optional tuning values. GameModeBattleAwardsTracker builds the trackers listed
 * for one game mode and calls their Update in list order. Per-player lists are indexed by position
 * in state.players, and each tracker's CopyForPrediction copies its state so that a prediction
 * instance continues from the same point.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace SOLVEDEX
{
	public abstract class BaseBattleAwardTracker
	{
		public string Uid { get; protected set; }

		public static BaseBattleAwardTracker CreateBattleAward(PBConfig.BattleAwardsConfig awardConfig)
		{
			// Enum.Parse throws when EnumValue names no BattleAward member; the default branch
			// throws for members that exist but have no tracker. DoubleKill and TripleKill share
			// one class and differ only in streak length.
			BattleAward battleAwardEnum = (BattleAward) Enum.Parse(typeof(BattleAward), awardConfig.EnumValue);
			BaseBattleAwardTracker tracker;
			switch (battleAwardEnum)
			{
				case BattleAward.FirstBlood:
					tracker = new FirstBloodAwardTracker();
					break;
				case BattleAward.DoubleKill:
					tracker = new MultipleKillAwardTracker(2);
					break;
				case BattleAward.TripleKill:
					tracker = new MultipleKillAwardTracker(3);
					break;
				case BattleAward.Revenge:
					tracker = new RevengeAwardTracker();
					break;
				case BattleAward.FlawlessVictory:
					tracker = new FlawlessVictoryAwardTracker();
					break;
				case BattleAward.CloseCall:
					tracker = new CloseCallAwardTracker();
					break;
				default:
					throw new ArgumentOutOfRangeException("Battle award enum value is not covered", (object) battleAwardEnum, null);
			}
			// Init has to follow construction, because it sets the Uid that every raised event
			// carries.
			tracker.Init(awardConfig);
			return tracker;
		}

		public void Init(PBConfig.BattleAwardsConfig awardConfig)
		{
			Uid = awardConfig.Uid;
			var values = awardConfig.Values;
			// When Values is null, InitValues is skipped and trackers keep their field values
			// rather than the fallbacks passed to values.Get; for example, _closePassTime stays 0
			// instead of 2.
			if (values != null)
			{
				InitValues(values);
			}
		}

		public virtual void InitValues(Dictionary<string, double> values)
		{
		}

		public virtual void Update(GameState state, double dt)
		{
		}

		public event Action<string, int> OnBattleAwardTriggeredEvent;

		/// <summary>
		/// Subscribers receive this tracker's Uid together with the awarded player's id.
		/// </summary>
		protected void RaiseAwardEvent(int playerId)
		{
			OnBattleAwardTriggeredEvent.SafeInvoke(Uid, playerId);
		}

		public abstract BaseBattleAwardTracker GetBattleAwardInstance();
	}

	public class CloseCallAwardTracker : BaseBattleAwardTracker, IPrediction<CloseCallAwardTracker>
	{
		private readonly List<bool> _prevHasBomb = new List<bool>();
		private double _closePassTime;

		public override void InitValues(Dictionary<string, double> values)
		{
			_closePassTime = values.Get("closePassTime", 2);
		}

		public override void Update(GameState state, double dt)
		{
			// Filled with false on the first update, one entry per player.
			if (_prevHasBomb.Count == 0)
			{
				foreach (var p in state.players)
				{
					_prevHasBomb.Add(false);
				}
			}

			for (int i = 0; i < state.players.Count; ++i)
			{
				var player = state.players[i];
				var flags = player.flags;
				// Example: closePassTime 2, RemainingRoundTime 1.5, and player i held the bomb
				// last update but is now alive without it, so the award fires. _prevHasBomb is
				// refreshed for every player on every update, so each handoff is seen only once.
				if (state.gameMode.RemainingRoundTime < _closePassTime &&
				    !player.IsDead() && !flags.hasBomb && _prevHasBomb[i])
				{
					RaiseAwardEvent(player.OwnerId);
				}
				_prevHasBomb[i] = flags.hasBomb;
			}
		}

		public override BaseBattleAwardTracker GetBattleAwardInstance()
		{
			return prediction.GetInstance(this);
		}
		/// <summary>
		/// GetBattleAwardInstance and GetPredictionInstance both return
		/// prediction.GetInstance(this); the first is typed as the base class for callers that hold
		/// trackers by base type.
		/// </summary>
		PredictionData<CloseCallAwardTracker> prediction;
		
		public CloseCallAwardTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		/// <summary>
		/// A field added to this tracker but left out here would let the prediction copy drift from
		/// the source.
		/// </summary>
		public void CopyForPrediction(CloseCallAwardTracker src)
		{
			Uid = src.Uid;
			_closePassTime = src._closePassTime;
			_prevHasBomb.CopyValuesForPrediction(src._prevHasBomb);
		}
	}

	public class FirstBloodAwardTracker : BaseBattleAwardTracker, IPrediction<FirstBloodAwardTracker>
	{
		private int _prevKillSum;

		public override void Update(GameState state, double dt)
		{
			// Example: the sum was 0 on the last update and one player now has 1 kill, so the
			// award goes to that player. If two kills land in the same update, the sum jumps from
			// 0 to 2 and no award is raised.
			int currentKillSum = 0;
			int flayerIdOfFirstPlayerHasBeenKilled = 0;
			foreach (var p in state.players)
			{
				var kills = p.PlayerStats.kills;
				if (kills > 0)
				{
					// Holds the OwnerId of the last player seen with kills above zero; when the
					// sum is 1, that is the only such player.
					flayerIdOfFirstPlayerHasBeenKilled = p.OwnerId;
				}
				currentKillSum += p.PlayerStats.kills;
			}
			if (currentKillSum == 1 && _prevKillSum == 0)
			{
				RaiseAwardEvent(flayerIdOfFirstPlayerHasBeenKilled);
			}
			_prevKillSum = currentKillSum;
		}

		public override BaseBattleAwardTracker GetBattleAwardInstance()
		{
			return prediction.GetInstance(this);
		}
		PredictionData<FirstBloodAwardTracker> prediction;

		public FirstBloodAwardTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(FirstBloodAwardTracker src)
		{
			Uid = src.Uid;
			_prevKillSum = src._prevKillSum;
		}
	}

	public class FlawlessVictoryAwardTracker : BaseBattleAwardTracker, IPrediction<FlawlessVictoryAwardTracker>
	{
		private readonly List<bool> _triggeredForPlayer = new List<bool>();
		/// <summary>
		/// Counts down by dt once the game has ended, and awards wait until it drops below zero.
		/// With dt 0.5 it goes 0.5, 0, -0.5, so awards fire on the third ended update.
		/// </summary>
		private double _waitTime = 1;
		private bool _endStatsProcessed;
		private bool _isTie;

		public override void Update(GameState state, double dt)
		{
			if (_triggeredForPlayer.Count == 0)
			{
				foreach (var p in state.players)
				{
					_triggeredForPlayer.Add(false);
				}
			}
			if (state.GameEnded)
			{
				// The tie check runs once, on the first ended update, and its result is reused
				// afterwards.
				if (!_endStatsProcessed)
				{
					_isTie = state.IsTie();
					_endStatsProcessed = true;
				}
				_waitTime -= dt;
				// If kills equal - there is no winner, don't trigger the award for the player :(
				if (_waitTime < 0 && !_isTie)
				{
					for (var i = 0; i < state.players.Count; i++)
					{
						var p = state.players[i];
						// Because this loop runs on every update after the wait,
						// _triggeredForPlayer keeps each player to a single award.
						if (p.PlayerStats.deaths == 0 && !p.IsDisconnected() && !_triggeredForPlayer[i])
						{
							_triggeredForPlayer[i] = true;
							RaiseAwardEvent(p.OwnerId);
						}
					}
				}
			}
		}

		public override BaseBattleAwardTracker GetBattleAwardInstance()
		{
			return prediction.GetInstance(this);
		}
		PredictionData<FlawlessVictoryAwardTracker> prediction;
		
		public FlawlessVictoryAwardTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(FlawlessVictoryAwardTracker src)
		{
			Uid = src.Uid;
			_triggeredForPlayer.CopyValuesForPrediction(src._triggeredForPlayer);
			_waitTime = src._waitTime;
			_endStatsProcessed = src._endStatsProcessed;
			_isTie = src._isTie;
		}
	}
	
	public class GameModeBattleAwardsTracker : IPrediction<GameModeBattleAwardsTracker>, IEnumerable<BaseBattleAwardTracker>
	{
		private readonly List<BaseBattleAwardTracker> _baseBattleAwards = new List<BaseBattleAwardTracker>();

		public GameModeBattleAwardsTracker()
		{
		}

		public GameModeBattleAwardsTracker(IConfig config, GameMode gameMode)
		{
			var battleAwardConfigs = ParseBattleAwardsForGameMode(config, gameMode);
			// Null for Tutorial or an unrecognised mode, which leaves the tracker list empty.
			if (battleAwardConfigs != null)
			{
				foreach (var awardConfig in battleAwardConfigs)
				{
					var tracker = BaseBattleAwardTracker.CreateBattleAward(awardConfig);
					_baseBattleAwards.Add(tracker);
				}
			}
		}

		private IEnumerable<PBConfig.BattleAwardsConfig> ParseBattleAwardsForGameMode(IConfig config, GameMode gameMode)
		{
			// Always reads the "default" game mode entry; the per-mode award lists sit inside it.
			var gameModeConfig = config.GetFromDictionary<PBConfig.GameModeConfig>("default");
			var battleRewardsConfig = config.Get<PBConfig.BattleAwardsConfig>();
			List<string> awardIds = null;
			switch (gameMode)
			{
				case GameMode.Tutorial:
					return null;
				case GameMode.HotPotato:
					awardIds = gameModeConfig.HotPotato.BattleAwards;
					break;
				case GameMode.Deathmatch:
					awardIds = gameModeConfig.Deathmatch.BattleAwards;
					break;
				case GameMode.TeamCaptureTheFlag:
					awardIds = gameModeConfig.CaptureTheFlag.BattleAwards;
					break;
				case GameMode.TeamFootball:
					awardIds = gameModeConfig.Football.BattleAwards;
					break;
				default:
					Debug.LogErrorFormat("Battle awards are not found for game mode {0}", gameMode);
					return null;
			}
			// Select is lazy, so the uid lookup and cast run as the constructor enumerates. Each
			// listed uid yields one tracker in list order, and a repeated uid yields a second
			// tracker.
			return awardIds.Select(uid => (PBConfig.BattleAwardsConfig) battleRewardsConfig[uid]);
		}

		public void Update(GameState state, double dt)
		{
			foreach (var award in _baseBattleAwards)
			{
				award.Update(state, dt);
			}
		}

		public void CopyForPrediction(GameModeBattleAwardsTracker src)
		{
			PredictionExtensions.CopyAwardsForPrediction(_baseBattleAwards, src._baseBattleAwards);
		}
		PredictionData<GameModeBattleAwardsTracker> prediction;

		public GameModeBattleAwardsTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public IEnumerator<BaseBattleAwardTracker> GetEnumerator()
		{
			return _baseBattleAwards.GetEnumerator();
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class MultipleKillAwardTracker : BaseBattleAwardTracker, IPrediction<MultipleKillAwardTracker>
	{
		private readonly List<int> _killsInArow = new List<int>();
		private readonly List<int> _prevKills = new List<int>();
		private int _steakCount;
		private double _resetTime;

		public MultipleKillAwardTracker()
		{
		}

		public MultipleKillAwardTracker(int streakCount)
		{
			_steakCount = streakCount;
		}

		public override void InitValues(Dictionary<string, double> values)
		{
			_resetTime = values.Get("resetTime", 5);
		}

		/// <summary>
		/// The lists grow to the current player count on every update, with new entries starting at
		/// 0.
		/// </summary>
		public override void Update(GameState state, double dt)
		{
			while (_killsInArow.Count < state.players.Count)
			{
				_killsInArow.Add(0);
				_prevKills.Add(0);
			}

			for (int i = 0; i < state.players.Count; ++i)
			{
				var player = state.players[i];
				var stats = player.PlayerStats;
				var previosKillsInARow = _killsInArow[i];
				// The window is _resetTime * 60, which is 300 with the fallback of 5; a stale
				// streak is cleared before a new kill is counted.
				if (_killsInArow[i] != 0 && player.timeSinceLastKill >= _resetTime * 60)
				{
					_killsInArow[i] = 0;
				}
				if (stats.kills > _prevKills[i])
				{
					// The streak rises by one per update with a kill increase, even if kills rose
					// by more than one.
					if (player.timeSinceLastKill < _resetTime * 60 || _killsInArow[i] == 0)
					{
						++_killsInArow[i];
					}
					// Example with a streak length of 2: the first kill makes the streak 1; a
					// second kill inside the window makes it 2 with a previous value of 1, so the
					// award fires. A third kill has a previous value of 2, which is not below 2,
					// so each streak gives one award.
					if (previosKillsInARow < _steakCount && _killsInArow[i] >= _steakCount)
					{
						RaiseAwardEvent(player.OwnerId);
					}
				}
				_prevKills[i] = stats.kills;
			}
		}

		public override BaseBattleAwardTracker GetBattleAwardInstance()
		{
			return prediction.GetInstance(this);
		}
		PredictionData<MultipleKillAwardTracker> prediction;
		
		public MultipleKillAwardTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(MultipleKillAwardTracker src)
		{
			Uid = src.Uid;
			_steakCount = src._steakCount;
			_resetTime = src._resetTime;
			_killsInArow.CopyValuesForPrediction(src._killsInArow);
			_prevKills.CopyValuesForPrediction(src._prevKills);
		}
	}

	public class RevengeAwardTracker : BaseBattleAwardTracker, IPrediction<RevengeAwardTracker>
	{
		private readonly List<int> _prevKills = new List<int>();

		public override void Update(GameState state, double dt)
		{
			while (_prevKills.Count < state.players.Count)
			{
				_prevKills.Add(0);
			}

			for (int i = 0; i < state.players.Count; ++i)
			{
				var player = state.players[i];
				var stats = player.PlayerStats;
				// Revenge means the player's kill count rose and the last player they killed is
				// the last one who killed them. Setting lastKillerPlayerId to -1 writes to the
				// shared player state, so a later kill of the same player won't match again unless
				// lastKillerPlayerId is set anew.
				if (stats.kills > _prevKills[i] && player.lastKilledPlayerId == player.lastKillerPlayerId)
				{
					player.lastKillerPlayerId = -1;
					RaiseAwardEvent(player.OwnerId);
				}
				_prevKills[i] = stats.kills;
			}
		}

		public override BaseBattleAwardTracker GetBattleAwardInstance()
		{
			return prediction.GetInstance(this);
		}
		PredictionData<RevengeAwardTracker> prediction;
		
		public RevengeAwardTracker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(RevengeAwardTracker src)
		{
			Uid = src.Uid;
			_prevKills.CopyValuesForPrediction(src._prevKills);
		}
	}
}
