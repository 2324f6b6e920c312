namespace SOLVEDEX
{
    // One placed object of a level: centre and size in tiles, rotation in degrees (clockwise), index of its creator.
    public struct LevelObjectSpawnData
    {
        public double x;
        public double y;
        public double width;
        public double height;
        public double rotation;
        public int index;
    }
}
