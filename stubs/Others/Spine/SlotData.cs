// Stand-in for spine-csharp's Spine.SlotData (Spine Runtimes, not on NuGet): a slot's setup:
// name, tint and attachment name (public fields, as the game reads them).
namespace Spine
{
    public class SlotData
    {
        public int index;
        public string name, boneName, attachmentName;
        public float r = 1, g = 1, b = 1, a = 1;

        public string Name { get { return name; } }
    }
}
