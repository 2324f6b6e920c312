// Stand-in for spine-csharp's Spine.Slot (Spine Runtimes, not on NuGet): a skeleton's slot: its
// tint and current attachment, reset from its SlotData by the setup pose.
namespace Spine
{
    public class Slot
    {
        public SlotData data;
        public Skeleton skeleton;
        public float r, g, b, a;
        internal Attachment attachment;

        public Slot(SlotData data, Skeleton skeleton)
        {
            this.data = data;
            this.skeleton = skeleton;
            SetToSetupPose();
        }

        public SlotData Data { get { return data; } }

        public Attachment Attachment
        {
            get { return attachment; }
            set { attachment = value; }
        }

        public void SetToSetupPose()
        {
            r = data.r;
            g = data.g;
            b = data.b;
            a = data.a;
            attachment = data.attachmentName == null ? null : skeleton.GetAttachment(data.index, data.attachmentName);
        }
    }
}
