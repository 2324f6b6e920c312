/*
 * A stationary team marker for a flag. It has no per-update behaviour and draws through a pooled
 * renderer. Its prediction copy carries only the destroy state, position and team.
 */
namespace SOLVEDEX {

  public class FlagBase : BaseObject, IPrediction<FlagBase> {
    public int team;

    private PredictionData<FlagBase> prediction;

    public FlagBase() {}

    public override void Update (GameState state, double dt) {

    }

    public override void Render(GameRenderer renderState) {
      var pooled = renderState.flagBasesPool.Get();
      pooled.Render(this);
    }

    public FlagBase GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(FlagBase src) {
      destroy = src.destroy;
      pos = src.pos;
      team = src.team;
    }
  }

}
