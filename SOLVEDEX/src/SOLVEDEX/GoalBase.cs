/*
 * Models a team's goal: a fixed position with a score counter that raises OnScoreChangedEvent on
 * every increment, and a hit rectangle that other code can test against. Update does nothing, so
 * the goal only changes through IncrementScore or a prediction copy.
 */
using System;

namespace SOLVEDEX
{
    public class GoalBase : BaseObject, IPrediction<GoalBase>
    {
        public event Action<GoalBase> OnScoreChangedEvent;

        private int team;
        private int score;
        private int id;
        
        public int Team
        {
            get { return team; }
        }
        public int Score
        {
            get { return score; }
        }

        public GoalBase()
        {
        }

        public GoalBase(int id, int team, Vec2 pos)
        {
            this.id = id;

            this.team = team;
            this.pos = pos;
        }

        public void IncrementScore()
        {
            score++;
            // The null check skips the raise when nobody has subscribed.
            if (OnScoreChangedEvent != null)
            {
                OnScoreChangedEvent(this);
            }
        }

        public override void Update(GameState state, double dt)
        {
        }

        public Rect GetRect()
        {
            var width = 1.0;

            double x;
            // The 1-wide box is shifted toward one side per team: with pos.x 10, team 1 spans 9.75
            // to 10.75 and any other team spans 9.25 to 10.25, while vertically it covers pos.y
            // ±0.75.
            if(team == 1)
            {
                x = pos.x - width / 4;
            }
            else
            {
                x = pos.x - width * 3 / 4;
            }

            return new Rect()
            {
                x = x,
                y = pos.y - 0.75,

                width = width,
                height = 1.5
            };
        }

        public override void Render(GameRenderer renderState)
        {
            renderState.renderMap.Get<GoalBaseRenderer>(id, nameof(GoalBase)).Render(this);
        }

        #region IPrediction IMPLEMENTATION
        private PredictionData<GoalBase> prediction;

        public GoalBase GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public override BaseObject GetObjectPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(GoalBase src)
        {
            // Event subscribers are not copied, so score changes on a prediction copy notify only
            // whatever subscribed to that copy.
            destroy = src.destroy;
            id      = src.id;
            pos     = src.pos;

            team  = src.team;
            score = src.score;
        }
        #endregion
    }
}
