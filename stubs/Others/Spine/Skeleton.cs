// Stand-in for spine-csharp's Spine.Skeleton (Spine Runtimes, not on NuGet): the posed instance of
// a SkeletonData: its bones, slots (tint, attachment), skin, position and flip, kept as data.
// Public fields as in spine-csharp, since the game reads them.
using System.Linq;

namespace Spine
{
    public class Skeleton
    {
        public SkeletonData data;
        public ExposedList<Bone> bones = new ExposedList<Bone>();
        public ExposedList<Slot> slots = new ExposedList<Slot>();
        public Skin skin;
        public float x, y;
        public bool flipX;

        public Skeleton(SkeletonData data)
        {
            this.data = data;
            foreach (var b in data.bones) bones.Add(new Bone(b.name, b.setupRotation));
            foreach (var s in data.slots) slots.Add(new Slot(s, this));
        }

        public SkeletonData Data { get { return data; } }
        public ExposedList<Slot> Slots { get { return slots; } }
        public float Y { get { return y; } set { y = value; } }
        public bool FlipX { get { return flipX; } set { flipX = value; } }

        public Slot FindSlot(string slotName)
        {
            return slots.FirstOrDefault(s => s.data.name == slotName);
        }

        public Bone FindBone(string boneName)
        {
            return bones.FirstOrDefault(b => b.name == boneName);
        }

        // The attachment from the current skin, else from the default skin.
        public Attachment GetAttachment(int slotIndex, string attachmentName)
        {
            Attachment a = skin == null ? null : skin.GetAttachment(slotIndex, attachmentName);
            return a ?? (data.defaultSkin == null ? null : data.defaultSkin.GetAttachment(slotIndex, attachmentName));
        }

        public void SetToSetupPose()
        {
            foreach (var b in bones) b.rotation = b.setupRotation;
            foreach (var s in slots) s.SetToSetupPose();
        }

        public void UpdateWorldTransform()
        {
        }
    }
}
