using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace SOLVEDEX
{
    // Reads the plain level text (.lvl):
    //   size W H | background N | foreground N | music N            (header, size first)
    //   tiles, then H rows of W tile ids 0..255, top row first         (250 invisible solid, 251-253 spawns, 254/255 bases)
    //   template <prefab> <0|1>                                        (decoration template, scalable)
    //   decor <template> <x> <y> <w> <h> <rotationDeg>
    //   creator <Type> [key=value ...]                                  (object palette, Type = creator class without "Creator")
    //   object <creator> <x> <y> [<w> <h> [<rotationDeg>]]             (x, y = centre in tiles, y up)
    // '#' starts a comment. The game mode is not part of the text.
    public class LevelParser
    {
        public class LevelObject
        {
            public double x;
            public double y;
            public double width = 1;
            public double height = 1;
            public double rotation;
        }

        // parameters of each creator in the order its Read consumes them: name:kind:default[:enum]
        private static readonly Dictionary<string, string> CreatorParameters = new Dictionary<string, string>
        {
            ["PowerUpObject"] = "jumpType:u8:Jetpack:JumpPowerUp respawnTime:f64:10",
            ["Teleport"] = "group:u8:0",
            ["SawHazard"] = "velX:f64:0.05 velY:f64:0 pivotOffset:f64:0.25 rightHand:bool:1",
            ["SpinningFireHazard"] = "angle:f64:0 angleSpd:f64:0.02 length:f64:3",
            ["JumpingLavaSpawner"] = "spawnPeriodBase:f64:300 spawnPeriodRandom:f64:60 startVelocityX:f64:0 startVelocityY:f64:0",
            ["PlatformFlickerer"] = "period:f64:120 tileToSet:u8:1",
            ["Spring"] = "dir:u8:Up:SpringDir",
            ["WindmillHazard"] = "type:u8:Lightning:WindmillType angleSpd:f64:0.02 angle:f64:0",
            ["CollectableItem"] = "type:u8:Coin:CollectableType",
            ["PassivePowerUpObject"] = "passiveType:u8:Bubble:PassivePowerUp respawnTime:f64:10",
            ["Trigger"] = "eventId:u8:0",
            ["Chest"] = "minCoins:i32:15 maxCoins:i32:30",
            ["DiagonalSpring"] = "velX:f64:0.25 velY:f64:0.25 group:u8:0",
            ["SpawnPoint"] = "team:i8:-1",
        };

        private static readonly Dictionary<string, Type> ParameterEnums = new Dictionary<string, Type>
        {
            ["JumpPowerUp"] = typeof(Player.JumpPowerUp),
            ["PassivePowerUp"] = typeof(Player.PassivePowerUp),
            ["SpringDir"] = typeof(Spring.SpringDir),
            ["WindmillType"] = typeof(WindmillType),
            ["CollectableType"] = typeof(CollectableType),
        };

        public TileMap Parse(string text, GameMode mode)
        {
            TileMap map = null;
            var templates = new List<DecorationTemplate>();
            var creators = new List<LevelObjectCreatorBase>();
            var lines = text.Split('\n');
            for (var i = 0; i < lines.Length; i++)
            {
                var t = Tokens(lines[i]);
                if (t.Length == 0)
                {
                    continue;
                }
                var line = i + 1;
                if (map == null && t[0] != "size")
                {
                    throw Error(line, "the level must start with 'size W H'");
                }
                switch (t[0])
                {
                    case "size":
                        Expect(t, 3, 3, line);
                        map = new TileMap(Int(t[1], line), Int(t[2], line)) { gameMode = mode };
                        break;
                    case "background":
                        map.backgroundId = Int(t[Expect(t, 2, 2, line) - 1], line);
                        break;
                    case "foreground":
                        map.foregroundId = Int(t[Expect(t, 2, 2, line) - 1], line);
                        break;
                    case "music":
                        map.musicId = Int(t[Expect(t, 2, 2, line) - 1], line);
                        break;
                    case "tiles":
                        i = ReadTiles(map, lines, i);
                        break;
                    case "template":
                        Expect(t, 3, 3, line);
                        templates.Add(new DecorationTemplate(t[1], t[2] == "1"));
                        map.SetDecorationTemplates(templates);
                        break;
                    case "decor":
                        Expect(t, 7, 7, line);
                        var template = Int(t[1], line);
                        if (template >= templates.Count)
                        {
                            throw Error(line, "unknown decoration template " + template);
                        }
                        map.AddDecoration(new LevelDecoration(template, new Vec2(Num(t[2], line), Num(t[3], line)),
                            Num(t[4], line), Num(t[5], line), Num(t[6], line)));
                        break;
                    case "creator":
                        creators.Add(CreateCreator(t, line));
                        map.SetObjectCreators(creators);
                        break;
                    case "object":
                        Expect(t, 4, 7, line);
                        var index = Int(t[1], line);
                        if (index >= creators.Count)
                        {
                            throw Error(line, "unknown creator " + index);
                        }
                        var obj = new LevelObject { x = Num(t[2], line), y = Num(t[3], line) };
                        if (t.Length >= 6)
                        {
                            obj.width = Num(t[4], line);
                            obj.height = Num(t[5], line);
                        }
                        if (t.Length == 7)
                        {
                            obj.rotation = Num(t[6], line);
                        }
                        map.AddObjectSpawnData(obj, (byte) index);
                        break;
                    default:
                        throw Error(line, "unknown keyword '" + t[0] + "'");
                }
            }
            if (map == null)
            {
                throw Error(0, "empty level");
            }
            if (templates.Count > 255 || creators.Count > 255)
            {
                throw Error(0, "more than 255 templates or creators");
            }
            return map;
        }

        private static int ReadTiles(TileMap map, string[] lines, int i)
        {
            var y = map.height - 1;
            while (y >= 0)
            {
                if (++i >= lines.Length)
                {
                    throw Error(i, "expected " + map.height + " rows of tiles");
                }
                var row = Tokens(lines[i]);
                if (row.Length == 0)
                {
                    continue;
                }
                if (row.Length != map.width)
                {
                    throw Error(i + 1, "a row needs " + map.width + " tiles");
                }
                for (var x = 0; x < map.width; x++)
                {
                    var tile = Int(row[x], i + 1);
                    if (tile < 0 || tile > 255)
                    {
                        throw Error(i + 1, "tile id out of range: " + tile);
                    }
                    if (tile == 250)
                    {
                        map.SetEmptySolid(x, y);
                    }
                    else if (tile != 0)
                    {
                        map.SetInitialTile(x, y, (byte) tile);
                    }
                }
                y--;
            }
            return i;
        }

        private static LevelObjectCreatorBase CreateCreator(string[] t, int line)
        {
            Expect(t, 2, int.MaxValue, line);
            var name = t[1];
            LevelObjectCreatorBase creator = null;
            for (var id = 0; creator == null && id <= 20; id++)
            {
                var candidate = LevelObjectCreatorBase.CreateInstanceOfType(id);
                if (candidate.GetType().Name == name + "Creator" || name == id.ToString())
                {
                    creator = candidate;
                }
            }
            if (creator == null)
            {
                throw Error(line, "unknown creator type '" + name + "'");
            }
            var given = new Dictionary<string, string>();
            foreach (var pair in t.Skip(2))
            {
                var kv = pair.Split('=');
                if (kv.Length != 2)
                {
                    throw Error(line, "expected key=value, got '" + pair + "'");
                }
                given[kv[0]] = kv[1];
            }
            string specText;
            CreatorParameters.TryGetValue(creator.GetType().Name.Replace("Creator", ""), out specText);
            var data = new OutBuffer();
            foreach (var spec in (specText ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var p = spec.Split(':');
                string value;
                if (given.TryGetValue(p[0], out value))
                {
                    given.Remove(p[0]);
                }
                else
                {
                    value = p[2];
                }
                if (p.Length > 3)
                {
                    value = Convert.ToInt32(Enum.Parse(ParameterEnums[p[3]], value, true)).ToString();
                }
                switch (p[1])
                {
                    case "u8": data.WriteByte(checked((byte) Int(value, line))); break;
                    case "i8": data.WriteSByte(checked((sbyte) Int(value, line))); break;
                    case "i32": data.WriteInt32(Int(value, line)); break;
                    case "bool": data.WriteBool(value == "1" || value == "true"); break;
                    default: data.WriteDouble(Num(value, line)); break;
                }
            }
            if (given.Count > 0)
            {
                throw Error(line, "unknown parameter '" + given.Keys.First() + "' of " + name);
            }
            creator.Read(new InBuffer(data.CopyWrittenBytes()));
            return creator;
        }

        private static string[] Tokens(string line)
        {
            var comment = line.IndexOf('#');
            if (comment >= 0)
            {
                line = line.Substring(0, comment);
            }
            return line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static int Expect(string[] t, int min, int max, int line)
        {
            if (t.Length < min || t.Length > max)
            {
                throw Error(line, "wrong number of values for '" + t[0] + "'");
            }
            return t.Length;
        }

        private static int Int(string s, int line)
        {
            int value;
            if (!int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                throw Error(line, "not a whole number: '" + s + "'");
            }
            return value;
        }

        private static double Num(string s, int line)
        {
            double value;
            if (!double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                throw Error(line, "not a number: '" + s + "'");
            }
            return value;
        }

        private static FormatException Error(int line, string message)
        {
            return new FormatException("Level line " + line + ": " + message);
        }
    }
}
