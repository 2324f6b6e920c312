/*
 * A static collectable that marks itself destroyed on the first update after wasCollected is set,
 * and draws through a pooled renderer.
 */
namespace SOLVEDEX {

  public class CollectableItem : BaseObject, IPrediction<CollectableItem>, IRectObj {

    public CollectableType type;
    public bool wasCollected;

    private PredictionData<CollectableItem> prediction;

    public CollectableItem() {}

    public override void Update(GameState state, double dt) {
      if(wasCollected) {
        destroy = true;
      }
    }

    public override void Render(GameRenderer renderState) {
      var pooled = renderState.coinsPool.Get();
      pooled.Render(this);
    }

    public Rect GetRect() {
      // The rectangle is centred on x but not on y: the 0.5 square sits on pos.y and extends up to
      // pos.y + 0.5.
      return new Rect(pos.x - 0.25, pos.y + 0.0, 0.5, 0.5);
    }

    public CollectableItem GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(CollectableItem src) {
      pos = src.pos;
      destroy = src.destroy;
      type = src.type;
      wasCollected = src.wasCollected;
    }
  }

}
