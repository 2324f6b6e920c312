/*
 * A team flag. When free, it falls under gravity capped at 0.073 and resolves tile contacts; when
 * carried, it copies its carrier's position and speed. Falling below -20 respawns it at the
 * position the game mode gives for its team and detaches any carrier. AttachCarrier and
 * DetatchCarrier change the carrier and raise the taken and lost events, and IncrementScore raises
 * the score event.
 */
using System;

namespace SOLVEDEX {

  public class Flag : MovingObject, IPrediction<Flag>, IAttachable, IJumpRectObj, IRectObj {
    private static double maxFallSpeed = 0.073;
    private static double springJumpSpeed = 0.33;

    public int team;
    public bool isInBase;
    public event Action<Flag> OnFlagTakenEvent;
    public event Action<Flag> OnFlagLostEvent;
    public event Action<Flag> OnScoreChangedEvent;

    private PredictionData<Flag> prediction;

    /// <summary>
    /// This is the row above which one-way tiles are ignored by the tile collision. The value 9999
    /// lets all one-way tiles count at first.
    /// </summary>
    public int oneWayLevel = 9999;

    public Flag() {}
    public Player Carrier { get; private set; }
    public int Score { get; private set; }

    public override void Update(GameState state, double dt) {
      if(Carrier == null) {
        pos += velocity * dt;
        velocity.y -= state.playerConstants.gravity * dt;
        if(velocity.y < -maxFallSpeed) {
          velocity.y = -maxFallSpeed;
        }
      } else {
        pos = Carrier.pos;
        velocity = Carrier.spd;
      }
      if(pos.y < -20) {
        Spawn(state);
      }
      // The carrier is checked again because Spawn may have just cleared it.
      if(Carrier == null) {
        CollideWithTilemap(state.tilemap);
      }
    }

    public override void Render(GameRenderer renderState) {
      var pooled = renderState.flagsPool.Get();
      pooled.Copy(this);
    }

    public void Spawn(GameState state) {
      // The spawn point comes from the current game mode for this flag's team.
      pos = state.gameMode.GetFlagSpawnPosition(team);
      velocity = new Vec2(0, 0);
      DetatchCarrier(state);
    }

    public void IncrementScore() {
      Score++;
      if(OnScoreChangedEvent != null) OnScoreChangedEvent(this);
    }

    /// <summary>
    /// This replaces Carrier without detaching a previous carrier or raising its lost event.
    /// </summary>
    public void AttachCarrier(Player player, GameState state) {
      Carrier = player;
      Carrier.FlagTaken(team);
      if(OnFlagTakenEvent != null) OnFlagTakenEvent(this);
    }

    public void DetatchCarrier(GameState state) {
      if(Carrier != null) {
        // The lost event fires while Carrier is still set, so handlers can read who dropped the
        // flag. FlagLost is called on the carrier only if that carrier is dead.
        if(OnFlagLostEvent != null) OnFlagLostEvent(this);
        if(Carrier.IsDead()) Carrier.FlagLost();
        Carrier = null;
      }
    }

    public void CollideWithTilemap(TileMap tilemap) {
      Rect rect = GetRect();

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
      // The loops include both ends, and the pass matches the chest's: the push-out is averaged,
      // there is no bounce, and one-way tiles push only vertically.
      for(int i = startx; i <= endx; i++) {
        for(int j = starty; j <= endy; j++) {
          var tileType = tilemap.GetTile(i, j);
          var tileProps = TileMap.TilePropertiesMap[(int)tileType].TileBehaviourTypeProperties;
          if(tileProps.solid == false) {
            continue;
          }
          if(tileProps.oneWay && j > oneWayLevel) {
            continue;
          }
          // A rising flag ignores tiles whose middle lies below its centre.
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
            normal.x = 0;
          }

          offsetAccum += normal * depth;
          ++offsetCount;

          double dot = Vec2.Dot(-velocity, normal);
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
        pos += offsetAccum / offsetCount;
      }

      // While nothing pushes the flag up, the one-way level follows its lowest covered row;
      // resting on ground keeps the level fixed.
      if(!isOnOWGround) {
        oneWayLevel = starty;
      }
    }

    public bool IsInInvalidPosition(GameState state) {
      return pos.y < -20 || state.tilemap.GetWorldPosTileProps(pos).kills;
    }

    public Rect GetRect() {
      return new Rect(pos.x - 0.5, pos.y - 0.5, 1, 1);
    }

    public void SpringJump() {
      // This sets only the vertical speed, to 0.33, and keeps the horizontal speed.
      velocity.y = springJumpSpeed;
    }

    public Flag GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(Flag src) {
      destroy = src.destroy;
      pos = src.pos;
      velocity = src.velocity;
      Carrier = src.Carrier != null ? src.Carrier.GetPredictionInstance() : null;
      team = src.team;
      isInBase = src.isInBase;
      Score = src.Score;
      oneWayLevel = src.oneWayLevel;
    }
  }

}
