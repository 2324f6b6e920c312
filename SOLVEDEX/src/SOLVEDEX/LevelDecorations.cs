/*
 * Holds decoration data for a level. DecorationTemplate names a prefab and whether it may be
 * scaled. LevelDecoration stores one placed instance with a prefab index, position, size and
 * rotation, and serializes itself. NamedLevelDecoration pairs a template with a placed instance
 * for read-only access.
 */
namespace SOLVEDEX
{
    public class DecorationTemplate
    {
        public DecorationTemplate()
        {
        }

        public DecorationTemplate(string prefabName, bool scalable)
        {
            PrefabName = prefabName;
            Scalable = scalable;
        }

        public string PrefabName { get; private set; }

        public bool Scalable { get; private set; }
    }

    public class LevelDecoration
    {
        public LevelDecoration()
        {
        }

        public LevelDecoration(int prefabIndex, Vec2 position,
            double width, double height, double rotation)
        {
            PrefabIndex = prefabIndex;
            Position = position;
            Width = width;
            Height = height;
            Rotation = rotation;
        }

        public int PrefabIndex { get; private set; }

        public Vec2 Position { get; private set; }

        public double Width { get; private set; }

        public double Height { get; private set; }

        public double Rotation { get; private set; }

        public void Write(OutBuffer data)
        {
            // The index is cast to a single byte, so only values 0 to 255 survive a round trip;
            // for example, 256 would be read back as 0.
            data.WriteByte((byte)PrefabIndex);
            data.WriteDouble(Position.x);
            data.WriteDouble(Position.y);
            data.WriteDouble(Width);
            data.WriteDouble(Height);
            data.WriteDouble(Rotation);
        }

        public void Read(InBuffer data)
        {
            PrefabIndex = data.ReadUInt8();
            // C# evaluates arguments left to right, so x is read before y, matching the order
            // Write emits them.
            Position = new Vec2(data.ReadDouble(), data.ReadDouble());
            Width = data.ReadDouble();
            Height = data.ReadDouble();
            Rotation = data.ReadDouble();
        }
    }

    public class NamedLevelDecoration
    {
        /// <summary>
        /// The decoration is kept by reference, so the properties below reflect any later Read on
        /// the same LevelDecoration; the prefab index is not exposed.
        /// </summary>
        private readonly LevelDecoration _levelDecoration;

        public NamedLevelDecoration(DecorationTemplate template, LevelDecoration levelDecoration)
        {
            Template = template;
            _levelDecoration = levelDecoration;
        }

        public DecorationTemplate Template { get; private set; }

        public Vec2 Position { get { return _levelDecoration.Position; } }

        public double Width { get { return _levelDecoration.Width; } }

        public double Height { get { return _levelDecoration.Height; } }

        public double Rotation { get { return _levelDecoration.Rotation; } }
    }
}
