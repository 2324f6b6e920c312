/*
 * A rectangular area centered on pos that checks every player's rect against its own on each
 * update. It calls OnTriggerEnter when a player not marked with this trigger's event id now
 * intersects it. It calls OnTriggerExit when a player marked with that id no longer does. The
 * overlap state lives on the player as a single id, so triggers that share an event id also share
 * that state.
 */
namespace SOLVEDEX
{
    public class Trigger : BaseObject, IPrediction<Trigger>
    {
        private int id; // trigger id
        private byte triggerId; // event id
        private double width;
        private double height;

        private PredictionData<Trigger> prediction;

        public Trigger()
        {
        }

        public Trigger(int id, byte eventId, Vec2 pos, double width, double height)
        {
            this.id = id;
            triggerId = eventId;
            this.pos = pos;
            this.width = width;
            this.height = height;
        }

        public byte TriggerId => triggerId;

        public override void Update(GameState state, double dt)
        {
            for (var i = 0; i < state.players.Count; i++)
            {
                var player = state.players[i];
                var isPlayerInside = player.GetRect().Intersects(GetRect());

                if (player.overlappedTriggerId != triggerId)
                {
                    if (isPlayerInside)
                    {
                        player.OnTriggerEnter(triggerId);
                    }
                }
                else if (!isPlayerInside)
                {
                    player.OnTriggerExit(triggerId);
                }
            }
        }

        public Rect GetRect()
        {
            // For example, a 4 x 2 trigger at (10, 5) covers Rect(8, 4, 4, 2).
            return new Rect(pos.x - width / 2, pos.y - height / 2, width, height);
        }

        public Trigger GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        /// <summary>
        /// Goes through the base-class path to the same cached prediction copy that
        /// GetPredictionInstance returns.
        /// </summary>
        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        /// <summary>
        /// Copies the destroy flag from the base object along with this trigger's own fields.
        /// </summary>
        public void CopyForPrediction(Trigger src)
        {
            destroy = src.destroy;
            id = src.id;
            triggerId = src.triggerId;
            pos = src.pos;
            width = src.width;
            height = src.height;
        }
    }
}
