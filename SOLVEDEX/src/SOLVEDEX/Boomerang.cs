/*
 * Simulates a thrown boomerang. Each update it decelerates along its throw direction until it
 * turns back, moves, then tests its rectangle against players and finally the tile under its
 * centre. A hit on any player except the thrower's carrier stuns that player and ends the
 * boomerang, and a solid tile also ends it. Both outcomes dispatch a hit effect event.
 */
using System;

namespace SOLVEDEX {

  public class Boomerang : MovingObject, IPrediction<Boomerang>, IRectObj {

    private static double accel = 0.01;
    private static double stunTime = 2.0;
    private static double rectWidth = 1;
    private static double rectHeight = 0.25;

    public int id;
    public int direction;
    public BoomerangThrower thrower;

    private PredictionData<Boomerang> prediction;

    public Boomerang() {}

    public override void Update (GameState state, double dt) {
      if(destroy)
        return;

      // The acceleration opposes direction: thrown at 0.5 with direction 1, velocity.x drops by
      // 0.01 per unit of dt, reaches zero after 50 and then flies back.
      velocity.x -= accel * dt * direction;
      pos += velocity * dt;

      Rect brect = this.GetRect();

      foreach(Player p in state.players) {
        if(p == thrower.carrier || p.IsDead() || p.IsInvulnerable())
          continue;
        Rect prect = p.GetRect();
        if(brect.Intersects(prect) == true) {
          state.DispatchEvent(new EffectEvent { effectType = "BoomerangHit", position = pos });
          destroy = true;
          // Stun length is stunTime times 60, truncated, so 2.0 gives 120.
          p.StunFor((int)(stunTime * 60.0));
          return;
        }
      }

      if(state.tilemap.GetWorldPosTileProps(pos).solid == true) {
        destroy = true;
        state.DispatchEvent(new EffectEvent {
          effectType = "BoomerangHit",
          position = new Vec2(velocity.x < 0 ? Math.Ceiling(pos.x) : Math.Floor(pos.x), pos.y)
        });
      }
    }

    public override void Render(GameRenderer renderState) {
      var boomerangRenderer = renderState.renderMap.Get<BoomerangRenderer>(id, "Boomerang");
      boomerangRenderer.Render(this);
    }

    public Boomerang GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(Boomerang src) {
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
      thrower = src.thrower == null ? null : src.thrower.GetPredictionInstance();
      destroy = src.destroy;
      direction = src.direction;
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
