namespace SOLVEDEX
{
    public interface IHazard
    {
        Vec2 GetHazardPos();
        int GetDirectionToRunAway(Player player);
    }
}
