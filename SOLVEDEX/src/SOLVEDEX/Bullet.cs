/*
 * A projectile that moves in a slightly falling line and kills the first player, other than its
 * owner, who is living, not invulnerable and whose position lies within its hit radius. It is also
 * removed on entering a solid tile or once its accumulated time passes 180.
 */
namespace SOLVEDEX {

  public class Bullet : MovingObject, IPrediction<Bullet> {
    public int id;

    public Player owner;
    public double time;

    private PredictionData<Bullet> prediction;

    public Bullet() {}

    public override void Update (GameState state, double dt) {
      pos += velocity * dt;
      velocity.y -= 0.001 * dt;


      time += dt;


      foreach(Player p in state.players) {
        if(p == owner || p.IsDead() || p.IsInvulnerable()) {
          continue;
        }
        var diff = p.pos - pos;
        double dlensq = diff.LengthSquared();

        // A squared distance under 0.5 means a distance under about 0.707, and comparing squares
        // avoids a square root.
        if(dlensq < 0.5) {
          destroy = true;
          p.Kill(state, owner, false);
          break;
        }
      }

      if(state.tilemap.GetWorldPosTileProps(pos).solid == true || time > 3600.0 / 20.0) {
        destroy = true;
      }
    }

    public override void Render(GameRenderer renderState) {
      var rend = renderState.renderMap.Get<BulletRenderer>(id, "Bullet");
      rend.Render(this);
    }


    public Bullet GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(Bullet src) {
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
      // The owner is mapped to its own prediction instance.
      owner = src.owner == null ? null : src.owner.GetPredictionInstance();
      time = src.time;
      destroy = src.destroy;
    }
  }

}
