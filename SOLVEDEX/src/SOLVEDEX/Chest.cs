/*
 * A falling chest that opens when a player lands on it and kills a player it comes down on.
 * Landing bounces the player up and starts two countdowns: coins spawn when the shorter one ends,
 * and the chest is destroyed when the longer one ends. While the destroy countdown runs, the chest
 * no longer moves or collides. Tile collision averages the push-outs from all touching tiles and
 * tracks a one-way row, so the chest can rise through one-way tiles and rest on them.
 */
using System.Collections.Generic;
namespace SOLVEDEX {

  public class Chest : MovingObject, IPrediction<Chest>, IRectObj {
    private int _minCoinsCount = 15;
    private int _maxCoinsCount = 30;

    private static double coinsStartSpdMax = 0.25;
    private static double coinsStartSpdMin = 0.05;

    private static double destructionDelay = 1.0;
    private static double coinSpawnDelay = 0.5;

    private static double rectWidth = 1.0;
    private static double rectHeight = 1.0;

    public int id;

    private double _destroyTimer = -1.0;
    private double _coinSpawnTimer = -1.0;

    private PredictionData<Chest> prediction;

    public Chest() {}

    public Chest(int id, Vec2 pos, int minCoinsCount, int maxCoinsCount) {
      this.id = id;
      this.pos = pos;
      _minCoinsCount = minCoinsCount;
      _maxCoinsCount = maxCoinsCount;
    }

    /// <summary>
    /// This is true once opening has set _destroyTimer above its initial -1.
    /// </summary>
    public bool Opened { get { return _destroyTimer > -1.0; } }

    public override void Update(GameState state, double dt) {
      if(destroy) {
        return;
      }
      // The coin countdown is handled before the destroy countdown's early return, so coins still
      // appear after 30 units of dt while the chest waits out its 60.
      if(_coinSpawnTimer > 0) {
        _coinSpawnTimer -= dt;
        if(_coinSpawnTimer <= 0) {
          SpawnCoins(state);
        }
      }
      if(_destroyTimer > 0) {
        _destroyTimer -= dt;
        if(_destroyTimer <= 0) {
          destroy = true;
        }
        return;
      }
      pos += velocity * dt;
      velocity.y -= state.playerConstants.gravity * dt;

      double fallSpeed = state.playerConstants.maxFallSpeed;
      if(velocity.y < -fallSpeed) {
        velocity.y = -fallSpeed;
      }

      Rect brect = GetRect();
      for(int i = 0; i < state.players.Count; i++) {
        Player player = state.players[i];
        Rect prect = player.GetRect();
        if(player.IsDead()) {
          continue;
        }
        Vec2 normal;
        double depth;
        if(Collision.RectRect(prect, brect, out normal, out depth)) {

          Vec2 displacement = normal * depth;
          // The player is moved by minus the displacement. A negative normal.y therefore lifts the
          // player, who landed on top, and a positive one pushes the player down, under the chest.
          player.pos -= displacement;

          if(normal.y < 0) {
            Vec2 newSpd = player.spd;
            newSpd.y = 0.2;
            player.ForcePush(newSpd);
            // Both delays are truncated products with 60: 1.0 gives 60 and 0.5 gives 30.
            _destroyTimer = (int)(destructionDelay * 60.0);
            _coinSpawnTimer = (int)(coinSpawnDelay * 60.0);

            state.DispatchEvent(new EffectEvent { effectType = "ChestOpened", position = pos });
          } else if(normal.y > 0) {
            player.Kill(state, null, false);
          }
        }
      }

      CollideWithTilemap(state.tilemap, brect);
    }

    private void SpawnCoins(GameState state) {
      // The count is the minimum plus a random value from MaxI over the spread; with the defaults
      // the base is 15 and the spread is 15. Coins get directions between angles 0 and pi, each
      // with its own id and a random speed between 0.05 and 0.25, and all start at the chest's
      // position.
      int coinsNumber = state.rng.MaxI(_maxCoinsCount - _minCoinsCount) + _minCoinsCount;
      IEnumerable<Vec2> vecs = Vec2Helper.GetNormalizedVecsInAnglularRegion(0, 3.14159265358, coinsNumber);
      foreach(Vec2 vec in vecs) {
        int idCounter = state.idCounter++;
        double speed = state.rng.Range(coinsStartSpdMin, coinsStartSpdMax);
        state.objects.Add(new BouncyCoin { id = idCounter, pos = pos, velocity = vec * speed });
      }
    }

    /// <summary>
    /// This is the row above which one-way tiles are ignored. The value 9999 lets every one-way
    /// tile count until the first airborne pass sets it.
    /// </summary>
    private int oneWayLevel = 9999;

    public void CollideWithTilemap(TileMap tilemap, Rect rect) {

      int startx = (int)(rect.MinX / tilemap.TileWidth);
      int starty = (int)(rect.MinY / tilemap.TileHeight);
      int endx = (int)(rect.MaxX / tilemap.TileWidth) + 1;
      int endy = (int)(rect.MaxY / tilemap.TileHeight) + 1;

      if(startx < 0) {
        startx = 0;
      }
      if(starty < 0) {
        starty = 0;
      }
      if(endx > tilemap.width) {
        endx = tilemap.width;
      }
      if(endy > tilemap.height) {
        endy = tilemap.height;
      }

      var offsetAccum = new Vec2(0, 0);
      int offsetCount = 0;
      bool isOnOWGround = false;
      // Both loops include endx and endy, so one extra column and row past the clamped range are
      // scanned.
      for(int i = startx; i <= endx; i++) {
        for(int j = starty; j <= endy; j++) {
          var tileType = tilemap.GetTile(i, j);
          var tileProps = TileMap.TilePropertiesMap[(int)tileType].TileBehaviourTypeProperties;
          if(tileProps.solid == false) {
            continue;
          }
          // One-way tiles in rows above the recorded level are skipped, so the chest can rise
          // through them.
          if(tileProps.oneWay && j > oneWayLevel) {
            continue;
          }
          // While moving up, the chest skips tiles whose middle lies below its centre, so it is
          // not caught on tiles beneath it.
          if(velocity.y > 0 && pos.y > (j + 0.5) * tilemap.TileHeight) {
            continue;
          }

          double depth;
          Vec2 normal;
          bool result = Collision.TileRectSimple(tilemap, i, j, rect, oneWayLevel, out normal, out depth);
          if(!result) {
            continue;
          }
          if(tileProps.oneWay) {
            // One-way tiles push only vertically.
            normal.x = 0;
          }

          offsetAccum += normal * depth;
          ++offsetCount;

          double dot = Vec2.Dot(-velocity, normal);
          // Only the speed into the surface is removed, so the chest does not bounce.
          if(dot > 0) {
            Vec2 impulse = dot * normal;
            velocity += impulse;
          }

          if(normal.y > 0) {
            isOnOWGround = true;
          }
        }
      }

      if(offsetCount > 0) {
        // Averaging stops several overlapping tiles from adding up: two floor tiles each 0.1 deep
        // move the chest 0.1, not 0.2.
        pos += offsetAccum / offsetCount;
      }

      // While no contact has pushed the chest upward, the level follows its lowest covered row.
      // Once the chest rests on something, the level stays where it is.
      if(!isOnOWGround) {
        oneWayLevel = starty;
      }
    }

    public override void Render(GameRenderer renderState) {
      var chestRenderer = renderState.renderMap.Get<ChestRenderer>(id, "Chest");
      chestRenderer.Render(this);
    }

    public Chest GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(Chest src) {
      destroy = src.destroy;
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
      oneWayLevel = src.oneWayLevel;
      _minCoinsCount = src._minCoinsCount;
      _maxCoinsCount = src._maxCoinsCount;
      _coinSpawnTimer = src._coinSpawnTimer;
      _destroyTimer = src._destroyTimer;
    }

    public Rect GetRect() {
      return new Rect(
        pos.x - rectWidth * 0.5,
        pos.y - rectHeight * 0.5,
        rectWidth,
        rectHeight
      );
    }

  }

}
