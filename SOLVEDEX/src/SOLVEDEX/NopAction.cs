/*
 * Action with no effect and no payload; Read and Write stay symmetric because both write and read
 * nothing.
 */
namespace SOLVEDEX
{
    public class NopAction : BaseAction
    {
        public override void Apply(GameState state)
        {
            // Intentionally empty
        }

        public override void Read(InBuffer data)
        {
            // Intentionally empty
        }

        public override void Write(OutBuffer data)
        {
            // Intentionally empty
        }

        public NopAction()
        {
        }
    }
}
