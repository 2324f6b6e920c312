// Stand-in for spine-csharp's Spine.Skin (Spine Runtimes, not on NuGet): attachments by slot
// index and attachment name.
using System.Collections.Generic;

namespace Spine
{
    public class Skin
    {
        private readonly Dictionary<KeyValuePair<int, string>, Attachment> _attachments = new Dictionary<KeyValuePair<int, string>, Attachment>();

        public Skin(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void AddAttachment(int slotIndex, string name, Attachment attachment)
        {
            _attachments[new KeyValuePair<int, string>(slotIndex, name)] = attachment;
        }

        public Attachment GetAttachment(int slotIndex, string name)
        {
            Attachment a;
            return _attachments.TryGetValue(new KeyValuePair<int, string>(slotIndex, name), out a) ? a : null;
        }
    }
}
