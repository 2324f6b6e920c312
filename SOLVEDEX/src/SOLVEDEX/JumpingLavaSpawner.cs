/*
 * Periodically clones its JumpingLavaHazard prototype into the game state and gives each clone a
 * new id, using a countdown that is reset after every spawn attempt.
 */
namespace SOLVEDEX
{
    public class JumpingLavaSpawner : ObjectSpawner<JumpingLavaHazard>, IPrediction<JumpingLavaSpawner>
    {
        private double spawnPeriod;
        private double timer;

        public JumpingLavaSpawner()
        {
        }

        public JumpingLavaSpawner(Vec2 pos, double spawnPeriod)
        {
            this.pos = pos;
            this.spawnPeriod = spawnPeriod;
            // Starting at zero makes the first Update with a positive dt spawn immediately.
            timer = 0;
        }

        public override void Update(GameState state, double dt)
        {
            timer -= dt;
            // The strict < 0 means a full period plus one tick between spawns: period 3 with dt 1
            // counts 3, 2, 1, 0, -1 and spawns on the fourth update. Any overshoot below zero is
            // discarded by the reset.
            if (timer < 0)
            {
                timer = spawnPeriod;
                var newObj = SpawnTo(state);
                if (newObj != null)
                {
                    // The id is assigned after SpawnTo has already added the clone to
                    // state.objects; a null result means no prototype is set.
                    newObj.id = state.idCounter++;
                }
            }
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<JumpingLavaSpawner> prediction;

        public JumpingLavaSpawner GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(JumpingLavaSpawner src)
        {
            destroy      = src.destroy;
            pos          = src.pos;
            spawnPeriod  = src.spawnPeriod;
            timer        = src.timer;
            prototype    = src.prototype == null ? null : src.prototype.GetPredictionInstance();
        }
        #endregion
    }
}
