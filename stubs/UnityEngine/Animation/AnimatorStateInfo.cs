// Stand-in for UnityEngine.AnimatorStateInfo (Unity engine, not available off-device): which state
// an Animator is in and how far it has played (see Animator for the rule).
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public AnimatorStateInfo(int shortNameHash, float normalizedTime)
        {
            this.shortNameHash = shortNameHash;
            this.normalizedTime = normalizedTime;
        }

        public int shortNameHash { get; }
        public float normalizedTime { get; }

        // Accepts the bare state name or a "Layer.State" path.
        public bool IsName(string name)
        {
            return Animator.StringToHash(name) == shortNameHash
                || Animator.StringToHash(name.Substring(name.LastIndexOf('.') + 1)) == shortNameHash;
        }
    }
}
