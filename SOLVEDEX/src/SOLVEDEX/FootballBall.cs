/*
 * A ball that players pick up by touching and kick with an input. When free, it moves under
 * gravity, looks for a living player to attach to and bounces off tiles. When carried, it sits
 * 0.25 ahead of the carrier, and a kick adds speed and detaches it. Its spin angle follows
 * horizontal speed while the ball is free or the carrier is on the ground, and decays otherwise.
 * Taken and lost events are raised on attach and detach.
 */
using System;

namespace SOLVEDEX {
  public class FootballBall : MovingObject, IPrediction<FootballBall>, IAttachable, IRectObj {

    private const double kickVelocityX = 0.205;
    private const double kickVelocityY = 0.165;

    private const double bounciness = 0.7;
    private const double bounceThreshold = 0.075;

    public int id;
    public int timesSpawned;
    public int lastCarrierId = -1;
    public int lastOverlappedPlayerId = -1;

    public double angle;
    private double angularSpeed;

    public event Action<FootballBall> OnBallTakenEvent;
    public event Action<FootballBall> OnBallLostEvent;

    private PredictionData<FootballBall> prediction;

    public FootballBall() {}

    public Player Carrier { get; private set; }

    public override void Update(GameState state, double dt) {
      if(Carrier == null) {
        UpdateMovementForNotCarried(state, dt);
        UpdateAttachmentForNotCarried(state);
        CollideWithTilemap(state.tilemap);
      } else {
        velocity = Carrier.spd;
        // The carried ball takes the carrier's speed, so a kick adds on top of it. A carrier
        // running right at 0.1 releases the ball at 0.305 sideways, and vertically at the
        // carrier's speed plus 0.165.
        pos = Carrier.pos + new Vec2(0.25 * Carrier.direction, 0);
        bool input = Carrier.InputState(16);
        if(input) {
          velocity += new Vec2(kickVelocityX * Carrier.direction, kickVelocityY);
          DetatchCarrier(state);
        }
      }

      if(Carrier == null || Carrier.flags.onGround) {
        // This converts horizontal speed to degrees and doubles it: 0.1 with dt of 1 gives about
        // -11.46 per update.
        angularSpeed = -(velocity.x * (180.0 / 3.14159265358) * 2 * dt);
      } else {
        // In the air the last spin shrinks by 3 percent per update, with its sign set by the
        // carrier's facing.
        angularSpeed = -Math.Abs(angularSpeed * 0.97) * Carrier.direction;
      }

      angle += angularSpeed;
    }

    private void UpdateMovementForNotCarried(GameState state, double dt) {
      pos += velocity * dt;
      velocity.y -= state.playerConstants.gravity * dt;

      double fallSpeed = state.playerConstants.maxFallSpeed;
      if(velocity.y < -fallSpeed) {
        velocity.y = -fallSpeed;
      }
    }

    private void UpdateAttachmentForNotCarried(GameState state) {
      Player candidate = null;
      for(int i = 0; i < state.players.Count; i++) {
        Player player = state.players[i];
        if(player.IsDead()) {
          continue;
        }
        if(player.GetRect().Intersects(GetRect())) {
          candidate = player;
          // The player who overlapped on the last free update is passed over, so a kicker still
          // touching the ball does not grab it straight back. That id was set when the kicker
          // attached, because this check does not run while the ball is carried. Only one id is
          // remembered: the last overlapping player scanned before attaching or before the end of
          // the list.
          if(player.OwnerId == lastOverlappedPlayerId) {
            continue;
          }
          AttachCarrier(player, state);
          break;
        }
      }

      lastOverlappedPlayerId = candidate == null ? -1 : candidate.OwnerId;
    }

    public override void Render(GameRenderer renderState) {
      var footballBallRenderer = renderState.renderMap.Get<FootballBallRenderer>(id, "FootballBall");

      footballBallRenderer.Render(this);
    }

    public void Spawn(GameState state) {
      pos = state.SpawnManager.GetSpawnPointPos(state, -1);
      velocity = new Vec2(0, 0);
      // This is reset before detaching, so a ball respawned while carried ends up with
      // lastCarrierId set to that carrier.
      lastCarrierId = -1;
      DetatchCarrier(state);
      ++timesSpawned;
    }

    public void AttachCarrier(Player player, GameState state) {
      Carrier = player;
      Carrier.BallTaken();
      if(OnBallTakenEvent != null) {
        OnBallTakenEvent(this);
      }
    }

    public void DetatchCarrier(GameState state) {
      if(Carrier != null) {
        if(OnBallLostEvent != null) {
          OnBallLostEvent(this);
        }
        // The lost event fires before Carrier is cleared, so handlers still see who had the ball.
        lastCarrierId = Carrier.OwnerId;
        Carrier.BallLost();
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

      for(int i = startx; i < endx; i++) {
        for(int j = starty; j < endy; j++) {
          Vec2 normal;
          double depth;
          if(Collision.TileRect(tilemap, i, j, GetRect(), out normal, out depth)) {
            Vec2 offset = normal * depth;
            pos += offset;
            double dot = Vec2.Dot(-velocity, normal);
            if(dot > 0) {
              // This is the same bounce as the coin's. Above 0.075 into the surface, 1.7 times
              // that speed reflects the ball with 70 percent kept, while slower contacts just stop
              // it; horizontal speed loses 5 percent per contact.
              Vec2 impulse = dot * (dot > bounceThreshold ? (1.0 + bounciness) : 1.0) * normal;
              velocity += impulse;
              velocity.x *= 0.95;
            }
          }
        }
      }
    }

    public bool IsInInvalidPosition(GameState state) {
      bool killsAll = true;
      // This is true below -20 or when the tile under the centre kills.
      return pos.y < -20 || state.tilemap.GetWorldPosTileProps(pos).kills == killsAll;
    }

    public Rect GetRect() {
      return new Rect(pos.x - 0.25, pos.y - 0.25, 0.5, 0.5);
    }

    public FootballBall GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(FootballBall src) {
      destroy = src.destroy;
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
      Carrier = src.Carrier != null ? src.Carrier.GetPredictionInstance() : null;
      lastCarrierId = src.lastCarrierId;
      timesSpawned = src.timesSpawned;
      lastOverlappedPlayerId = src.lastOverlappedPlayerId;
      angle = src.angle;
      angularSpeed = src.angularSpeed;
    }
  }

}
