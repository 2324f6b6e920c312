/*
 * Holds power-up tuning values with built-in defaults, all of which ParseFromProtobuf overwrites
 * from a PowerUpsConfig message.
 */
using PBConfig;

namespace SOLVEDEX
{
    public class PowerUpConstants
    {
        public double bubbleJumpSpeed = 0.33;
        public double bubbleTime = 15.0;

        public double hermesBootsTime = 15.0;
        public double icarusBootsTime = 15.0;

        public double hermesBootsMultiplier = 2.0;
        public int icarusBootsJumpCharges = 4;

        public double jetpackForce = 0.015;
        public double jetpackMaxSpeed = 0.1;
        public double jetpackDuration = 1.5;
        public double jetpackTotalDuration = 6.0;

        /// <summary>
        /// Every field is replaced with the message's value, so none of the defaults above survive
        /// the call. The same object can be parsed into again to reload the values.
        /// </summary>
        public void ParseFromProtobuf(PowerUpsConfig powerUpConfig)
        {
            bubbleJumpSpeed = powerUpConfig.BubbleJumpSpeed;
            bubbleTime = powerUpConfig.BubbleTime;
            hermesBootsTime = powerUpConfig.HermesBootsTime;
            icarusBootsTime = powerUpConfig.IcarusBootsTime;
            hermesBootsMultiplier = powerUpConfig.HermesBootsMultiplier;
            // The charge count comes in as a non-int numeric type and is cast down here.
            icarusBootsJumpCharges = (int) powerUpConfig.IcarusBootsJumpCharges;
            jetpackForce = powerUpConfig.JetpackForce;
            jetpackMaxSpeed = powerUpConfig.JetpackMaxSpeed;
            jetpackDuration = powerUpConfig.JetpackDuration;
            jetpackTotalDuration = powerUpConfig.JetpackTotalDuration;
        }
    }
}
