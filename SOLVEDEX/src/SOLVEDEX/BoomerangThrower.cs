/*
 * A throwing weapon that releases a boomerang after a wind-up delay. AttackStart arms a countdown,
 * and Update subtracts dt from it while the attack is active. When the countdown reaches zero,
 * AttackFinish spawns a Boomerang in front of the carrier and adds it to the game's object list
 * before the base weapon logic runs.
 */
namespace SOLVEDEX {
  public class BoomerangThrower : Weapon, IPrediction<BoomerangThrower> {

    private static double attackTime = 0.33;
    private static double startOffsetX = 0.1;
    private static double startSpdX = 0.5;
    private static double cooldownTime = 0.5;

    public int id;

    private double timer;
    private bool attackState;

    private PredictionData<BoomerangThrower> prediction;

    public BoomerangThrower() {}

    public override double CooldownTime { get { return cooldownTime; } }
    public override Player.WeaponType WeaponType { get { return Player.WeaponType.Boomerang; } }

    protected override void AttackStart(GameState gameState) {
      timesFired++;
      shootReady = false;
      // attackTime times 60 gives 19.8; with dt of 1 the countdown reaches -0.2 on the 20th
      // update, which finishes the attack.
      timer = attackTime * 60.0;
      attackState = true;
    }
    protected override void AttackFinish(GameState gameState) {
      // This is cleared first so Update does not finish the same attack again. With no carrier, no
      // boomerang is made, but the base finish still runs.
      attackState = false;
      if (carrier == null) {
        base.AttackFinish(gameState);
        return;
      }
      int dir = carrier.direction;
      var offset = new Vec2(startOffsetX * dir, 0);
      var bpos = pos + offset;
      // The boomerang starts 0.1 ahead in the carrier's facing direction and moves at 0.5 that
      // way. It takes a fresh id from the game counter and keeps this thrower, whose carrier it
      // skips when checking hits.
      var boomerang = new Boomerang {
        pos = bpos,
        direction = dir,
        velocity = new Vec2(startSpdX * dir, 0),
        thrower = this,
        id = gameState.idCounter++
      };
      gameState.objects.Add(boomerang);
      base.AttackFinish(gameState);
    }


    public override void Update (GameState state, double dt) {
      if(attackState == true) {
        timer -= dt;
        if(timer <= 0) {
          AttackFinish(state);
        }
      }
      base.Update(state, dt);
    }

    public override void Render(GameRenderer renderState) {
      var bthrowerRenderer = renderState.renderMap.Get<BoomerangThrowerRenderer>(id, "BoomerangThrower");
      bthrowerRenderer.Render(this);
    }

    public BoomerangThrower GetPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public override BaseObject GetObjectPredictionInstance() {
      return prediction.GetInstance(this);
    }
    public void CopyForPrediction(BoomerangThrower src) {
      destroy = src.destroy;
      pos = src.pos;
      startPos = src.startPos;
      velocity = src.velocity;
      carrier = src.carrier == null ? null : src.carrier.GetPredictionInstance();
      shootReady = src.shootReady;
      cooldownTimer = src.cooldownTimer;
      timesFired = src.timesFired;
      timer = src.timer;
      attackState = src.attackState;
      id = src.id;
    }
  }

}
