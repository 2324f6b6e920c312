
/*
 * Counts down after a breakable tile is triggered, then clears that tile and, when a rebuild time
 * is set, adds a TileCreator that restores it later. A start effect is dispatched at the tile
 * centre on construction, and the respawn effect name is handed on to the TileCreator.
 */
namespace SOLVEDEX
{
	public class TileBreaker : BaseObject, IPrediction<TileBreaker>, ITilemapChanger
	{
		private struct TileBreakerEffects
		{
			public string effectToSpawnOnSpawning;
			public string effectToSpawnOnStart;
		}

		private double _timer;
		private byte _tileToCreate;
		private double _createTime;
		private double _spawningTime;
		private TileBreakerEffects _effects;

		public TileBreaker () {}

		public TileBreaker(GameState state, Vec2 pos, byte tileToCreate, double breakTime, double createTime, double spawningTime)
		{
			this.pos = pos;
			// The countdown is breakTime times 60, so 0.5 gives 30, and dt is subtracted from it
			// each Update.
			this._timer = 60.0 * breakTime;
			this._tileToCreate = tileToCreate;
			this._createTime = createTime;
			this._spawningTime = spawningTime;

			this._effects = GetDefaultEffects();
			SpawnStartEffect(state, breakTime);
		}

		private static TileBreakerEffects GetDefaultEffects()
		{ 
			var effects = new TileBreakerEffects
			{
				effectToSpawnOnStart = "BreakableTileStart",
				effectToSpawnOnSpawning = "BreakableTileRespawn"
			};

			return effects;
		}

		private void SpawnStartEffect(GameState state, double breakTime)
		{
			if (_effects.effectToSpawnOnStart != null)
			{
				// Truncating pos to the tile puts the effect at the tile centre; it lasts
				// breakTime.
				IVec2 ipos = pos;
				state.DispatchEvent(new EffectEvent{effectType = _effects.effectToSpawnOnStart, position = new Vec2(ipos.x + 0.5, ipos.y + 0.5), timeToDestroy = breakTime});
			}
		}

		public override void Update(GameState state, double dt)
		{
			if (destroy)
			{
				// Keeps a destroyed breaker from clearing the tile or adding a creator a second
				// time.
				return;
			}

			_timer -= dt;
			
			if (_timer < 0.0)
			{
				destroy = true;
				IVec2 ipos = pos;
				state.tilemap.SetTile(ipos.x, ipos.y, 0, state);
				
				// createTime is passed unscaled because TileCreator multiplies it by 60 itself;
				// zero or negative leaves the tile cleared.
				if (_createTime > 0.0)
				{
					state.objects.Add(new TileCreator(pos.x, pos.y, _tileToCreate, _createTime, _effects.effectToSpawnOnSpawning, _spawningTime));
				}
			}
		}

		public TileBreaker GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(TileBreaker src)
		{
			destroy = src.destroy;
			pos = src.pos;
			_timer = src._timer;
			_tileToCreate = src._tileToCreate;
			_createTime = src._createTime;
			_spawningTime = src._spawningTime;
			_effects = src._effects;
		}
		private PredictionData<TileBreaker> prediction;
	}
}
