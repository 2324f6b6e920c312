namespace SOLVEDEX
{
    // Marks an object that changes tiles while the game runs (the tile map must then be copied for prediction).
    public interface ITilemapChanger
    {
    }
}
