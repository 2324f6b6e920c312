/*
 * Abstract rules of a game mode. A mode is initialised once, updated each tick over a GameState,
 * handles stomps and collisions, and supplies a prediction copy of itself.
 */
namespace SOLVEDEX
{
	public abstract class BaseGameMode
	{
		public abstract int RespawnFramesCount { get; }
		/// <summary>
		/// Modes that don't override this return -1, which is below any positive closePassTime used
		/// by CloseCallAwardTracker.
		/// </summary>
		public virtual double RemainingRoundTime { get { return -1; } }
		public virtual int StartHealth { get { return 0; } }


		public abstract void Init(GameState state, IConfig config, bool offlineGame);
		public abstract void Update(GameState state);
		public abstract void PlayerStomp(GameState state, Player stomer, Player stomped);
		public virtual void PlayerHorizontalCollision(GameState state, Player player1, Player player2) { }
		public abstract string GetDescription();

		public virtual string GetName()
		{
			return $"START_{GetGameMode().ToLocalizedString()}";
		}

		public abstract GameMode GetGameMode();

		public virtual Vec2 GetFlagSpawnPosition(int team)
		{
			return new Vec2();
		}

		public abstract BaseGameMode GetGameModePredictionInstance();
	}
}
