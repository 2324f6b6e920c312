/*
 * A collectable coin that falls, bounces off tiles and is picked up on touch. Each update it first
 * removes itself if it is below -20 or on a killing tile, then moves and applies gravity capped at
 * 0.2. It is awarded to the first living player, in list order, whose rectangle overlaps it. Only
 * if no player took it does it resolve tile collisions.
 */
namespace SOLVEDEX {

  public class BouncyCoin : MovingObject, IPrediction<BouncyCoin>, IRectObj {
    private const double bounceThreshold = 0.075;

    private static double bounciness = 0.7;
    private static double gravity = 0.01;
    private static double maxFallSpeed = 0.2;
    private static double rectWidth = 0.5;
    private static double rectHeight = 0.6;

    public int id;

    private PredictionData<BouncyCoin> prediction;

    public BouncyCoin() {}

    public override void Update(GameState state, double dt) {
      if(destroy) {
        return;
      }
      if(IsInInvalidPosition(state)) {
        destroy = true;
        return;
      }
      pos += velocity * dt;
      velocity.y -= gravity * dt;

      if(velocity.y < -maxFallSpeed) {
        velocity.y = -maxFallSpeed;
      }

      Rect brect = GetRect();
      for(int i = 0; i < state.players.Count; i++) {
        Player player = state.players[i];
        if(player.IsDead()) {
          continue;
        }
        Rect prect = player.GetRect();
        if(prect.Intersects(brect)) {
          player.IncrementCollect();
          state.DispatchEvent(new EffectEvent {
            effectType = "CoinCollected",
            playerId = player.OwnerId,
            position = pos
          });
          destroy = true;
          return;
        }
      }

      CollideWithTilemap(state.tilemap);
    }

    public override void Render(GameRenderer renderState) {
      var coinRenderer = renderState.renderMap.Get<CoinRenderer>(id, "CoinCollectable");
      coinRenderer.Render(this);
    }

    public void CollideWithTilemap(TileMap tilemap) {

      Rect rect = GetRect();

      // These compute the tile range covering the rectangle. The +1 makes the exclusive end
      // include the last partly covered tile, so MinX 2.75 and MaxX 3.25 with tile width 1 scan
      // columns 2 and 3. The clamps keep the range inside the map.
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
          // GetRect is rebuilt for each tile because pos moves after every contact, so later tiles
          // are tested against the corrected position.
          if(Collision.TileRect(tilemap, i, j, GetRect(), out normal, out depth)) {
            Vec2 offset = normal * depth;
            pos += offset;
            double dot = Vec2.Dot(-velocity, normal);
            if(dot > 0) {
              // Here dot is the speed into the surface. Above 0.075, an impulse of 1.7 times dot
              // reflects it with 70 percent kept, so falling at 0.2 onto a floor leaves 0.14
              // upward. At or below 0.075 the impulse only cancels that speed, so a coin falling
              // at 0.05 ends at 0 and settles.
              Vec2 impulse = dot * (dot > bounceThreshold ? bounciness + 1.0 : 1.0) * normal;
              velocity += impulse;
              velocity.x *= 0.95;
            }
          }
        }
      }
    }

    private bool IsInInvalidPosition(GameState state) {
      return pos.y < -20 || state.tilemap.GetWorldPosTileProps(pos).kills;
    }

    public Rect GetRect() {
      return new Rect(
        pos.x - rectWidth * 0.5,
        pos.y - rectHeight * 0.5,
        rectWidth,
        rectHeight
      );
    }

    public BouncyCoin GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(BouncyCoin src) {
      destroy = src.destroy;
      id = src.id;
      pos = src.pos;
      velocity = src.velocity;
    }

  }

}
