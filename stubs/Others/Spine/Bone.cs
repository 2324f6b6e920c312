// Stand-in for spine-csharp's Spine.Bone (Spine Runtimes, not on NuGet): a named bone with its
// rotation; nothing is drawn, so no world transform is kept.
namespace Spine
{
    public class Bone
    {
        public string name;
        public float rotation, setupRotation;

        public Bone(string name, float rotation)
        {
            this.name = name;
            this.rotation = setupRotation = rotation;
        }

        public float Rotation
        {
            get { return rotation; }
            set { rotation = value; }
        }
    }
}
