/*
 * Waits a set time, then writes a chosen tile into the map at its position and marks itself
 * destroyed. Before that, it can dispatch one effect at the tile centre once the remaining time
 * drops below the spawning time.
 */
namespace SOLVEDEX
{
	public class TileCreator : BaseObject, IPrediction<TileCreator>, ITilemapChanger
	{
		private double _timer;
		private byte _tileToCreate;
		private string _effectToSpawnOnCreationStart = null;
		private double _spawningTime;

		public TileCreator () {}

		public TileCreator(double x, double y, byte tileToCreate, double createTime, string effectToSpawnOnCreationStart = null, double spawningTime = -1.0)
		{
			pos.x = x;
			pos.y = y;

			this._tileToCreate = tileToCreate;
            // Countdown is createTime times 60, so 2 gives 120.
            _timer = 60.0 * createTime;
			_effectToSpawnOnCreationStart = effectToSpawnOnCreationStart;
			_spawningTime = spawningTime;
		}

		private void SpawnSpawningEffect(GameState state)
		{
			if (_effectToSpawnOnCreationStart != null)
			{
				IVec2 ipos = pos;
				state.DispatchEvent(new EffectEvent{effectType = _effectToSpawnOnCreationStart, position = new Vec2(ipos.x + 0.5, ipos.y + 0.5), timeToDestroy = _spawningTime});
			}
		}

		public override void Update(GameState state, double dt)
		{
			if (destroy) return;

			var prevTimer = _timer;
			_timer -= dt;

			// Fires once, on the Update the timer crosses spawningTime times 60: with createTime 2
			// and spawningTime 0.5 it fires as 120 counts down past 30. The default -1 disables
			// it, and a spawningTime larger than createTime never fires.
			if (_spawningTime > 0.0 && _timer < _spawningTime * 60.0 && prevTimer >= _spawningTime * 60.0)
			{
				SpawnSpawningEffect(state);
			}
			
			if (_timer < 0.0)
			{
				destroy = true;
				IVec2 ipos = pos;
				state.tilemap.SetTile(ipos.x, ipos.y, _tileToCreate, state);
			}
		}

		public TileCreator GetPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public override BaseObject GetObjectPredictionInstance()
		{
			return prediction.GetInstance(this);
		}

		public void CopyForPrediction(TileCreator src)
		{
			destroy = src.destroy;
			pos = src.pos;
			_timer = src._timer;
			_tileToCreate = src._tileToCreate;
			_effectToSpawnOnCreationStart = src._effectToSpawnOnCreationStart;
			_spawningTime = src._spawningTime;
		}

		private PredictionData<TileCreator> prediction;
	}
}
