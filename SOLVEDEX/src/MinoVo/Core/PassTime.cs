namespace MinoVo.Core
{
    /// <summary>
    /// event used when clock needs to update. e.g.deltaTime is 20 => 20 seconds has passed.
    /// </summary>
    public class PassTime
    {
        private float deltaTime; //seconds

        public PassTime(float delta)
        {
            deltaTime = delta;
        }

        public bool IsFastForward()
        {
            return deltaTime > 1;
        }


        public float Time
        {
            get { return deltaTime; }
            set { deltaTime = value; }
        }
    }
}
