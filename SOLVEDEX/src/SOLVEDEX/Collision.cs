namespace SOLVEDEX {
  public static class Collision {

    public static double IntervalPenetration(double i1start, double i1end, double i2start, double i2end) {

      double penStart = (i1end - i2start);

      if (penStart <= 0) {

        return 0;
      }

      double penEnd = (i2end - i1start);

      if (penEnd <= 0) {

        return 0;
      }

      if (penStart < penEnd) {

        return penStart;
      }

      return -penEnd;
    }

    public static bool TileRect(TileMap tilemap, int tx, int ty, Rect r, out Vec2 normal, out double penetration) {

      normal = new Vec2(1, 1);
      penetration = 0;

      if (!tilemap.GetTileProps(tx, ty).solid) {

        return false;
      }

      Rect tileRect = new Rect(tx * tilemap.TileWidth, ty * tilemap.TileHeight, tilemap.TileWidth, tilemap.TileHeight);

      double xOverlap = IntervalPenetration(tileRect.MinX, tileRect.MaxX, r.MinX, r.MaxX);

      if (xOverlap == 0) {
        return false;
      }

      double yOverlap = IntervalPenetration(tileRect.MinY, tileRect.MaxY, r.MinY, r.MaxY);

      if (yOverlap == 0) {
        return false;
      }

      int xDir = tx + (xOverlap > 0 ? 1 : -1);
      int yDir = ty + (yOverlap > 0 ? 1 : -1);

      // Edge & corner handling
      if (tilemap.GetTileProps(xDir, ty).solid) { // Don't just look at the abs penetration values, because that tend to allow players to move up in one way block. "peg slicing"

        xOverlap = 10000; // Just rely on y
      } else if (tilemap.GetTileProps(tx, yDir).solid) {

        yOverlap = 10000;
      }
      // else Corner -> we can just rely on the abs value

      if (xOverlap < 0) {
        xOverlap = -xOverlap;
        normal.x = -1;
      }
      if (yOverlap < 0) {
        yOverlap = -yOverlap;
        normal.y = -1;
      }

      if (xOverlap < yOverlap) {

        normal.y = 0;
        penetration = xOverlap;
      }

      else {

        normal.x = 0;
        penetration = yOverlap;
      }

      return true;
    }

    //output normals are balanced to get correct bounces. But may not be the correct normal all times because of that. still better than not balancing back bounce
    public static bool TileRectSimple(TileMap tilemap, int tx, int ty, Rect r, int oneWayLevel, out Vec2 normal, out double penetration) {

      Rect r2 = tilemap.GetTileRect(tx, ty);

      if (!r2.Intersects(r)) {
        normal = new Vec2(0, 0);
        penetration = 0;
        return false;
      }

      double w = r2.width * 0.5;
      double h = r2.height * 0.5;

      Vec2 dp = r2.Center;
      Vec2 wp = r.Center;

      Vec2 d = wp - dp;
      Vec2 p;

      double ww = w + r.width * 0.5;
      double hh = h + r.height * 0.5;

      int wallIntersectionPointX;
      int wallIntersectionPointY;

      // determine whether it's teh left or right wall

      if (d.x < 0.0) {
        normal.x = -1;
        wallIntersectionPointX = tx - 1;
        p.x = ww + d.x;
      } else {
        normal.x = 1;
        wallIntersectionPointX = tx + 1;
        p.x = ww - d.x;
      }

      // determien whether its the lower or upper wall

      if (d.y < 0.0) {
        normal.y = -1;
        wallIntersectionPointY = ty - 1;
        p.y = hh + d.y;
      } else {
        normal.y = 1;
        wallIntersectionPointY = ty + 1;
        p.y = hh - d.y;
      }

      // checks what wall will the player meet first.
      // Decide whether it is the left or right wall
      TileMap.TileBehaviorTypeProperties xCol = tilemap.GetTileProps(wallIntersectionPointX, ty);
      bool blockX = xCol.solid && (!xCol.oneWay || ty < oneWayLevel);

      // Decide whether it is the upper or lower wall
      bool blockY = false;
      if (!blockX) {

        TileMap.TileBehaviorTypeProperties yCol = tilemap.GetTileProps(tx, wallIntersectionPointY);
        blockY = yCol.solid && !yCol.oneWay;
      }

      // k = x normal would bounce too far back so ignore it
      if (blockX || p.y < p.x && !blockY) {

        penetration = p.y;
        normal.x = 0;
      }

      // default No Bounce
      else {

        penetration = p.x;
        normal.y = 0;
      }

      return true;
    }

    public static bool RectRect(Rect r1, Rect r2, out Vec2 normal, out double penetration) {

      normal.x = 0;
      normal.y = 0;
      penetration = 0;

      double xOverlap1 = r1.MaxX - r2.MinX;

      if (xOverlap1 <= 0) {

        return false;
      }

      double xOverlap2 = r2.MaxX - r1.MinX;

      if (xOverlap2 <= 0) {

        return false;
      }

      double yOverlap1 = r1.MaxY - r2.MinY;

      if (yOverlap1 <= 0) {

        return false;
      }

      double yOverlap2 = r2.MaxY - r1.MinY;

      if (yOverlap2 <= 0) {

        return false;
      }

      // Handle the corners

      double xOverlap;

      if (xOverlap1 < xOverlap2) {

        normal.x = 1;
        xOverlap = xOverlap1;
      }

      else {

        normal.x = -1;
        xOverlap = xOverlap2;
      }

      double yOverlap;

      if (yOverlap1 < yOverlap2) {

        normal.y = 1;
        yOverlap = yOverlap1;
      }

      else {

        normal.y = -1;
        yOverlap = yOverlap2;
      }

      if (xOverlap < yOverlap) {

        penetration = xOverlap;
        normal.y = 0;
      }

      else {

        penetration = yOverlap;
        normal.x = 0;
      }

      return true;
    }
  }
}
