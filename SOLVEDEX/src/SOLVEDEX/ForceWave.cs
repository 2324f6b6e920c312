/*
 * An expanding wave that moves with its velocity, grows its rectangle and drags players along. A
 * living, non-invulnerable player whose position falls inside the rectangle is recorded. From the
 * next update on, that player's speed is overwritten with the wave's velocity each update. The
 * wave ends, releasing everyone, when its centre enters a solid tile or its time passes 1200.
 */
using System.Collections.Generic;

namespace SOLVEDEX {

  public class ForceWave : MovingObject, IPrediction<ForceWave>, IRectObj {
    private readonly List<int> _grabbedPlayersIds = new List<int>();

    private static double scaleGrowthRate = 0.1;
    private static double lifetime = 20.0;
    private static double startRectWidth = 0.5;
    private static double startRectHeight = 1.0;

    public int id;
    public double time;

    private PredictionData<ForceWave> prediction;

    public double scale = 1.0;

    public ForceWave() {}

    public override void Update (GameState state, double dt) {
      if(destroy) {
        return;
      }
      time += dt;
      pos += velocity * dt;
      scale += scaleGrowthRate * dt;
      // Raising pos.y by half the growth keeps the bottom edge fixed, apart from vertical
      // velocity: the height grows by 0.1 times dt, so the bottom moves by 0.05 times dt minus
      // 0.05 times dt, which is 0.
      pos.y += scaleGrowthRate * 0.5 * dt;

      Rect filter = GetRect();
      foreach(Player p in state.players) {
        if(p.IsDead() || p.IsInvulnerable()) {
          continue;
        }
        if(_grabbedPlayersIds.Contains(p.OwnerId)) {
          p.spd = velocity;
        } else {
          if(filter.Contains(p.pos)) {
            _grabbedPlayersIds.Add(p.OwnerId);
          }
        }
      }

      if(state.tilemap.GetWorldPosTileProps(pos).solid == true || time > lifetime * 60.0) {
        _grabbedPlayersIds.Clear();
        destroy = true;
      }
    }

    public override void Render(GameRenderer renderState) {
      var rend = renderState.renderMap.Get<ForceWaveRenderer>(id, "ForceWave");
      rend.Render(this);
    }


    public Rect GetRect() {
      // The box is centred on pos: at scale 1 it is 0.5 by 1, and at scale 3 it is 1.5 by 3.
      return new Rect(
        pos.x - startRectWidth * 0.5 * scale,
        pos.y - startRectHeight * 0.5 * scale,
        startRectWidth * scale,
        startRectHeight * scale
      );
    }

    public ForceWave GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(ForceWave src) {
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
      time = src.time;
      destroy = src.destroy;
      scale = src.scale;
      _grabbedPlayersIds.CopyValuesForPrediction(src._grabbedPlayersIds);
    }
  }

}
