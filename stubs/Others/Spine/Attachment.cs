// Stand-in for spine-csharp's Spine.Attachment and RegionAttachment (Spine Runtimes, not on
// NuGet): a named attachment; nothing is drawn, so a region keeps only its name.
namespace Spine
{
    public abstract class Attachment
    {
        protected Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name) { }
    }
}
