namespace SOLVEDEX.AI
{
    // Map and player questions the bot behaviours ask.
    public static class AIHelper
    {
        public static SmartBot FindBotByPlayer(Player player, GameState state)
        {
            return player == null ? null : state.smartBots.Find(bot => bot.Player == player);
        }

        // a wall tile lies on the straight line between the two players
        public static bool IsWallTo(Player from, Player to, TileMap tileMap)
        {
            var delta = to.pos - from.pos;
            var steps = (int) (delta.Length() * 4) + 1;
            for (var i = 1; i < steps; i++)
            {
                IVec2 cell = from.pos + delta * ((double) i / steps);
                if (tileMap.GetTileProps(cell.x, cell.y).Wall)
                {
                    return true;
                }
            }
            return false;
        }

        public static bool HasHighGroundToTarget(Player target, Player self, TileMap tileMap)
        {
            return ((IVec2) self.pos).y > ((IVec2) target.pos).y;
        }

        // the player stands next to a drop
        public static bool IsOnTheEdge(Player player, TileMap tileMap)
        {
            IVec2 cell = player.pos;
            return !tileMap.GetTileProps(cell.x - 1, cell.y - 1).solid || !tileMap.GetTileProps(cell.x + 1, cell.y - 1).solid;
        }

        public static IVec2 FirstStandable(TileMap tileMap, int y)
        {
            for (var x = 0; x < tileMap.width; x++)
            {
                if (IsStandable(tileMap, x, y))
                {
                    return new IVec2(x, y);
                }
            }
            return new IVec2(0, y);
        }

        public static IVec2 LastStandable(TileMap tileMap, int y)
        {
            for (var x = tileMap.width - 1; x >= 0; x--)
            {
                if (IsStandable(tileMap, x, y))
                {
                    return new IVec2(x, y);
                }
            }
            return new IVec2(tileMap.width - 1, y);
        }

        private static bool IsStandable(TileMap tileMap, int x, int y)
        {
            return tileMap.GetTileProps(x, y).Standable && tileMap.GetTileProps(x, y - 1).solid;
        }
    }
}
