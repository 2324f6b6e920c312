/*
 * A spring that launches a player once per entry. Each update it checks every player against a 1
 * by 1 square around its position, pushes a living player who has just entered and records that
 * player's id. It forgets the id when the player leaves or dies, so the next entry launches again.
 * Each launch also sends a touch decoration event carrying the spring's group.
 */
using System.Collections.Generic;

namespace SOLVEDEX {

  public class DiagonalSpring : BaseObject, IPrediction<DiagonalSpring> {
    private int id;
    private byte group;
    private double velX;
    private double velY;
    private PredictionData<DiagonalSpring> prediction;

    private List<int> overlappedPlayersIds = new List<int>();

    public DiagonalSpring() {}
    public DiagonalSpring(int id, Vec2 pos, double velX, double velY, byte group) {
      this.id = id;
      this.pos = pos;
      this.velX = velX;
      this.velY = velY;
      this.group = group;
    }

    public override void Update(GameState state, double dt) {
      var players = state.players;
      var rect = GetRect();

      for(int i = 0; i < players.Count; ++i) {
        var player = players[i];
        var overlappedOld = overlappedPlayersIds.IndexOf(player.OwnerId);

        if(!player.IsDead() && rect.Contains(player.pos)) {
          if(overlappedOld != -1) continue;

          // The horizontal launch points away from the centre: a player right of pos.x gets +1,
          // and one to the left or exactly on it gets -1, so a velX of 0.3 sends a player on the
          // left off at -0.3.
          var dirX = player.pos.x > pos.x ? 1 : -1;
          player.flags.onDiagonalSpring = true;
          player.ForcePush(new Vec2(velX * dirX, velY));
          overlappedPlayersIds.Add(player.OwnerId);

          state.DispatchEvent(new DecorationEvent {
            id = this.group,
            type = DecorationEvent.BackgroundEventType.Touch
          });
        } else if(overlappedOld != -1) {
          overlappedPlayersIds.RemoveAt(overlappedOld);
        }
      }
    }

    private Rect GetRect() {
      return new Rect {
        x = pos.x - 0.5,
        y = pos.y - 0.5,
        width = 1,
        height = 1
      };
    }

    public DiagonalSpring GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(DiagonalSpring src) {
      destroy = src.destroy;
      id = src.id;
      pos = src.pos;
      velX = src.velX;
      velY = src.velY;
      group = src.group;
      overlappedPlayersIds.CopyValuesForPrediction(src.overlappedPlayersIds);
    }
  }

}
