/*
 * Stores a level as a width-by-height byte grid of tile ids, plus level-object creators, spawn
 * records and decorations, and answers tile queries in world units. A static 256-entry table maps
 * each tile id to behavior properties built from TileAtlas.json, and ids the atlas does not list
 * take entry 0. Levels come from Parse, from Read on a binary buffer, or from the sized
 * constructor with SetInitialTile. Write emits the field order that Read expects. Init turns spawn
 * records into game objects, and the mutable flag decides whether prediction copies duplicate or
 * share the tile array.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SOLVEDEX
{
    public class TileMap : IPrediction<TileMap>
    {
        /// <summary>
        /// Set by breakable tiles or by any spawned ITilemapChanger. CopyForPrediction copies the
        /// tile bytes only when this is true and otherwise shares the array.
        /// </summary>
        public bool mutable;
        public const double defaultTileWidth = 1.0;
        public const double defaultTileHeight = 1.0;

        /// <summary>
        /// Shared by all maps. The atlas parser also runs during the static table build.
        /// </summary>
        private static readonly LevelParser levelParser = new LevelParser();
        private static readonly AtlasConfigParser atlasConfigParser = new AtlasConfigParser();

        public int backgroundId = -1;
        public int foregroundId = -1;
        public int musicId = -1;
        public int width;
        public int height;
        public int id;
        public GameMode gameMode;

        /// <summary>
        /// Written by SetEmptySolid. Its behavior is TilePropertiesMap[250], which is entry 0's
        /// when the atlas does not list id 250.
        /// </summary>
        private const byte _emptySolidTile = 250; // highest tile-id available

        /// <summary>
        /// Each record holds an index into _objectCreators, which Read validates and Init uses to
        /// build the object.
        /// </summary>
        private readonly List<LevelObjectSpawnData> _objectSpawnDatas =
            new List<LevelObjectSpawnData>();

        private readonly List<LevelObjectCreatorBase> _objectCreators =
            new List<LevelObjectCreatorBase>();

        // no sense replicate decorations as they are used only as visuals
        private List<LevelDecoration> _decorations = new List<LevelDecoration>();
        private List<DecorationTemplate> _decorationTemplates = new List<DecorationTemplate>();
        /// <summary>
        /// Row-major: cell (x, y) is at y * width + x.
        /// </summary>
        private byte[] _tiles;

        private PredictionData<TileMap> prediction;

        /// <summary>
        /// Several tile ids can point at the same behavior object from the dictionary below, so
        /// changing one changes all of them. Only the disappear effect is per tile.
        /// </summary>
        public class TileProperties
        {
            public TileProperties(TileBehaviorTypeProperties behaviorTypeProperties)
            {
                TileBehaviourTypeProperties = behaviorTypeProperties;
            }

            public TileBehaviorTypeProperties TileBehaviourTypeProperties { get; private set; }
            public string DisappearEffectType { get; set; }
        }

        public enum SpecialTileType : byte
        {
            None = 0,
            /// <summary>
            /// Explosive and Breakable both make a map mutable, but only Explosive is breakable by
            /// head.
            /// </summary>
            Explosive = 1, // aka breakable
            Hot = 2,
            Breakable = 3,
        }

        public class TileBehaviorTypeProperties
        {
            public bool IsBreakableByHead => specialType == SpecialTileType.Explosive;

            public bool slippery;
            public bool dampsJumps;
            public bool liquid;
            public bool kills;
            public bool oneWay;
            public SpecialTileType specialType;

            /// <summary>
            /// Types that set neither field stay solid and a full tile high; SLIPPERY and
            /// DAMPS_JUMPS are examples.
            /// </summary>
            public bool solid = true;
            public double physicalHeight = 1.0;

            /// <summary>
            /// Defaults to the full tile. KILLS narrows it to the tile's half from 0.5 to 1.0.
            /// </summary>
            public Rect rect = new Rect(0.0, 0.0, defaultTileWidth, defaultTileHeight);

            /// <summary>
            /// GetTileRect shifts the rect by this fraction of a tile. ONE_WAY uses 0.7 with a
            /// height of 0.3, so it covers 0.7 to 1.0 of the tile.
            /// </summary>
            public double yOffset;

            /// <summary>
            /// Derived flags. ONE_WAY is solid but not a Wall. EMPTY is both Air and Standable,
            /// while LIQUID is Standable but not Air.
            /// </summary>
            public bool Wall => solid && !oneWay;
            public bool Air => !solid && !liquid && !kills;
            public bool Standable => !solid && !kills;
        }

        /// <summary>
        /// Built once, at type initialization, which also reads TileAtlas.json.
        /// </summary>
        public static TileProperties[] TilePropertiesMap = CreateTileProperties();

        private static TileProperties[] CreateTileProperties()
        {
            // The table has 256 slots so that any byte tile id indexes it.
            var tiles = new TileProperties[256];

            var tileBehaviorTypes = new Dictionary<TileBehaviourType, TileBehaviorTypeProperties>()
            {
                [TileBehaviourType.EMPTY] = new TileBehaviorTypeProperties()
                {
                    solid = false
                },
                [TileBehaviourType.SOLID] = new TileBehaviorTypeProperties()
                {
                    solid = true
                },
                [TileBehaviourType.LIQUID] = new TileBehaviorTypeProperties()
                {
                    solid = false,
                    liquid = true
                },
                [TileBehaviourType.SLIPPERY] = new TileBehaviorTypeProperties()
                {
                    slippery = true
                },
                [TileBehaviourType.KILLS] = new TileBehaviorTypeProperties()
                {
                    solid = false,
                    kills = true,
                    rect = new Rect(0.0, 0.5, defaultTileWidth, defaultTileHeight * 0.5)
                },
                [TileBehaviourType.ONE_WAY] = new TileBehaviorTypeProperties()
                {
                    oneWay = true,
                    physicalHeight = 0.3,
                    yOffset = 0.7
                },
                [TileBehaviourType.DAMPS_JUMPS] = new TileBehaviorTypeProperties()
                {
                    dampsJumps = true
                },
                [TileBehaviourType.SOLID_QUARTER_1] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    physicalHeight = 0.75
                },
                [TileBehaviourType.SOLID_QUARTER_2] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    physicalHeight = 0.5
                },
                [TileBehaviourType.SOLID_QUARTER_3] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    physicalHeight = 0.25
                },
                [TileBehaviourType.ONE_WAY_QUARTER_1] = new TileBehaviorTypeProperties()
                {
                    oneWay = true,
                    physicalHeight = 0.75
                },
                [TileBehaviourType.ONE_WAY_QUARTER_2] = new TileBehaviorTypeProperties()
                {
                    oneWay = true,
                    physicalHeight = 0.5
                },
                [TileBehaviourType.ONE_WAY_QUARTER_3] = new TileBehaviorTypeProperties()
                {
                    oneWay = true,
                    physicalHeight = 0.25
                },
                [TileBehaviourType.EXPLOSIVE] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    specialType = SpecialTileType.Explosive
                },
                [TileBehaviourType.HOT] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    specialType = SpecialTileType.Hot
                },
                [TileBehaviourType.OVERRIDE_QUARTER] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    physicalHeight = 0.5,
                    yOffset = 0.5
                },
                [TileBehaviourType.BREAKABLE_BY_TEAM] = new TileBehaviorTypeProperties()
                {
                    solid = true,
                    specialType = SpecialTileType.Breakable
                }
            };

            var tilesConfig = atlasConfigParser.Parse("TileAtlas.json");

            foreach (var tilePropeties in tilesConfig)
            {
                // An atlas behaviour type missing from the dictionary throws KeyNotFoundException.
                // An index outside 0 to 255 throws on the assignment.
                var tileProperties = new TileProperties(tileBehaviorTypes[tilePropeties.tileBehaviourType])
                {
                    DisappearEffectType = tilePropeties.disappearEffect
                };

                tiles[tilePropeties.index] = tileProperties;
            }

            // Gaps take entry 0, so the atlas must define id 0 or the gaps stay null.
            for (int i = 0, size = tiles.Length; i < size; i++)
            {
                if (tiles[i] == null)
                {
                    tiles[i] = tiles[0];
                }
            }

            return tiles;
        }

        /// <summary>
        /// Only the sized constructor takes an id from this counter.
        /// </summary>
        public static int staticid = 0;

        /// <summary>
        /// Used by the prediction new() path. The grid stays null until Read or CopyForPrediction
        /// fills it.
        /// </summary>
        public TileMap()
        {
        }

        public TileMap(int width, int height)
        {
            id = staticid++;
            this.width = width;
            this.height = height;
            _tiles = new byte[width * height];
        }

        /// <summary>
        /// Tile size is fixed at 1.0, so world sizes equal grid counts.
        /// </summary>
        public Rect MapRect => new Rect(0, 0, TileWidth * width, TileHeight * height);
        public double MapHeight => TileHeight * height;
        public double MapWidth => TileWidth * width;
        public double TileWidth => defaultTileWidth;
        public double TileHeight => defaultTileHeight;

        /// <summary>
        /// Maps a level-text character to an id by its offset from '0'. For example, '5' gives 5
        /// and 'A' (65 - 48) gives 17. Anything below '0' or more than 127 above it becomes 0.
        /// </summary>
        public static byte CharToTile(char chr)
        {
            const int delta = (int) '0';
            var value = chr - delta;
            if (value < 0)
            {
                value = 0;
            }
            else if (value > 127)
            {
                value = 0;
            }

            return (byte) value;
        }

        /// <summary>
        /// Returns one position for each spawn record whose creator is a T, with the coordinates
        /// truncated to int.
        /// </summary>
        public List<IVec2> GetCreatorPositions<T>() where T : LevelObjectCreatorBase
        {
            var positions = new List<IVec2>();
            foreach (var spawnData in _objectSpawnDatas)
            {
                var creator = _objectCreators[spawnData.index];
                if (creator is T)
                {
                    positions.Add(new IVec2((int) spawnData.x, (int) spawnData.y));
                }
            }

            return positions;
        }

        /// <summary>
        /// Returns one entry per teleport spawn record, so a group value shared by two teleports
        /// appears twice.
        /// </summary>
        public List<int> GetTeleportGroups()
        {
            var groups = new List<int>();
            foreach (var spawnData in _objectSpawnDatas)
            {
                if (_objectCreators[spawnData.index] is TeleportCreator creator)
                {
                    groups.Add(creator.Group);
                }
            }

            return groups;
        }

        /// <summary>
        /// The index must match the creator's position in the list later given to
        /// SetObjectCreators.
        /// </summary>
        public void AddObjectSpawnData(LevelParser.LevelObject obj, byte index)
        {
            _objectSpawnDatas.Add(new LevelObjectSpawnData
            {
                x = obj.x,
                y = obj.y,
                width = obj.width,
                height = obj.height,
                rotation = obj.rotation,
                index = index
            });
        }

        /// <summary>
        /// Copies the references into this map's own list, so later changes to the caller's list do
        /// not reach it.
        /// </summary>
        public void SetObjectCreators(List<LevelObjectCreatorBase> creators)
        {
            _objectCreators.Clear();
            for (int i = 0; i < creators.Count; i++)
            {
                _objectCreators.Add(creators[i]);
            }
        }

        public void AddDecoration(LevelDecoration decoration)
        {
            _decorations.Add(decoration);
        }

        public void SetDecorationTemplates(IEnumerable<DecorationTemplate> decorationTemplates)
        {
            _decorationTemplates.Clear();
            _decorationTemplates.AddRange(decorationTemplates);
        }

        /// <summary>
        /// Evaluated lazily, and each decoration's PrefabIndex must be a valid template index.
        /// </summary>
        public IEnumerable<NamedLevelDecoration> GetNamedDecorations() =>
            _decorations.Select(decoration => new NamedLevelDecoration(
                _decorationTemplates[decoration.PrefabIndex],
                decoration));

        /// <summary>
        /// A creator may return null, and that record is skipped. Any created object that is an
        /// ITilemapChanger marks the map mutable.
        /// </summary>
        public void Init(GameState state)
        {
            foreach (var spawnData in _objectSpawnDatas)
            {
                var newObject = _objectCreators[spawnData.index].Create(state, spawnData);
                if (newObject != null)
                {
                    state.objects.Add(newObject);
                    mutable |= newObject is ITilemapChanger;
                }
            }
        }

        public static TileMap Parse(string text, GameMode mode)
        {
            return levelParser.Parse(text, mode);
        }

        public Vec2 GetTileCenterPos(int x, int y)
        {
            // For example, tile (2, 3) has its center at (2.5, 3.5).
            return new Vec2((x + 0.5) * TileWidth, (y + 0.5) * TileHeight);
        }

        /// <summary>
        /// Reads fields in exactly the order Write emits them. Template, decoration and creator
        /// counts are single bytes, while the spawn record count is an Int32.
        /// </summary>
        public void Read(InBuffer data)
        {
            gameMode = (GameMode) data.ReadUInt8();
            mutable = data.ReadBool();
            backgroundId = data.ReadInt32();
            foregroundId = data.ReadInt32();
            musicId = data.ReadInt32();
            width = data.ReadInt32();
            height = data.ReadInt32();

            // The product is computed in long so that oversize maps are rejected instead of
            // overflowing. For example, 50000 x 50000 = 2.5e9, which is above int.MaxValue.
            if (width < 0 || height < 0 || (long) width * height > int.MaxValue)
            {
                throw new InvalidDataException("Invalid tile map size");
            }

            // Write sends the tiles with no length prefix, so the count is taken from width *
            // height.
            _tiles = new byte[width * height];

            for (int i = 0; i < width * height; i++)
            {
                _tiles[i] = data.ReadUInt8();
            }

            var decorationTemplatesCount = data.ReadUInt8();
            for (int i = 0; i < decorationTemplatesCount; i++)
            {
                var prefabName = data.ReadString();
                var scalable = data.ReadBool();
                _decorationTemplates.Add(new DecorationTemplate(prefabName, scalable));
            }

            var decorationsCount = data.ReadUInt8();
            for (int i = 0; i < decorationsCount; i++)
            {
                var decoration = new LevelDecoration();
                decoration.Read(data);
                _decorations.Add(decoration);
            }

            var creatorsCount = data.ReadUInt8();
            for (int i = 0; i < creatorsCount; i++)
            {
                // Each creator's Write must begin with the type byte that CreateInstanceOfType
                // consumes here.
                int index = data.ReadInt8();
                var creator = LevelObjectCreatorBase.CreateInstanceOfType(index);
                creator.Read(data);
                _objectCreators.Add(creator);
            }

            var objectSpawnDatasCount = data.ReadInt32();
            for (int i = 0; i < objectSpawnDatasCount; i++)
            {
                var x = data.ReadDouble();
                var y = data.ReadDouble();
                var width = data.ReadDouble();
                var height = data.ReadDouble();
                var rotation = data.ReadDouble();
                var index = data.ReadUInt8();
                // Rejects records pointing at a creator that was not read, so Init can index the
                // creator list directly.
                if (index >= _objectCreators.Count)
                {
                    throw new InvalidDataException("Invalid object creator index");
                }

                _objectSpawnDatas.Add(new LevelObjectSpawnData
                {
                    x = x,
                    y = y,
                    index = index,
                    width = width,
                    height = height,
                    rotation = rotation
                });
            }
        }

        /// <summary>
        /// Counts for templates, decorations and creators are cast to byte, and the loops use the
        /// cast value. For example, 300 decorations would write a count of 44 and only the first 44
        /// items.
        /// </summary>
        public void Write(OutBuffer data)
        {
            data.WriteByte((byte) gameMode);
            data.WriteBool(mutable);
            data.WriteInt32(backgroundId);
            data.WriteInt32(foregroundId);
            data.WriteInt32(musicId);
            data.WriteInt32(width);
            data.WriteInt32(height);
            data.WriteBytes(_tiles);

            var decorTemplatesCount = (byte) _decorationTemplates.Count;
            data.WriteByte(decorTemplatesCount);
            for (int i = 0; i < decorTemplatesCount; i++)
            {
                var template = _decorationTemplates[i];
                data.WriteString(template.PrefabName);
                data.WriteBool(template.Scalable);
            }

            var decorCount = (byte) _decorations.Count;
            data.WriteByte(decorCount);
            for (int i = 0; i < decorCount; i++)
            {
                _decorations[i].Write(data);
            }

            var creatorsCount = (byte) _objectCreators.Count;
            data.WriteByte(creatorsCount);
            for (int i = 0; i < creatorsCount; i++)
            {
                _objectCreators[i].Write(data);
            }

            var spawnDatasCount = _objectSpawnDatas.Count;
            data.WriteInt32(spawnDatasCount);
            for (int i = 0; i < spawnDatasCount; i++)
            {
                data.WriteDouble(_objectSpawnDatas[i].x);
                data.WriteDouble(_objectSpawnDatas[i].y);
                data.WriteDouble(_objectSpawnDatas[i].width);
                data.WriteDouble(_objectSpawnDatas[i].height);
                data.WriteDouble(_objectSpawnDatas[i].rotation);
                data.WriteByte((byte) _objectSpawnDatas[i].index);
            }
        }

        /// <summary>
        /// Used while building a level. It raises no events and marks the map mutable for explosive
        /// or team-breakable tiles. There is no bounds check, so an x past width lands in the next
        /// row.
        /// </summary>
        public void SetInitialTile(int x, int y, byte tile)
        {
            _tiles[y * width + x] = tile;
            var type = TilePropertiesMap[tile].TileBehaviourTypeProperties.specialType;
            mutable |= type == SpecialTileType.Explosive;
            mutable |= type == SpecialTileType.Breakable;
        }

        /// <summary>
        /// Only when a non-empty tile becomes 0 is its disappear effect (if any) dispatched, at the
        /// cell's center.
        /// </summary>
        public void SetTile(int x, int y, byte tile, GameState state)
        {
            var index = y * width + x;
            var prevTileIndex = _tiles[index];
            _tiles[index] = tile;
            if (prevTileIndex != 0 && tile == 0)
            {
                var oldTileProps = TilePropertiesMap[prevTileIndex];
                if (oldTileProps.DisappearEffectType != null)
                {
                    var effectEvent = new EffectEvent
                    {
                        effectType = oldTileProps.DisappearEffectType,
                        position = new Vec2(x + 0.5, y + 0.5)
                    };
                    state.DispatchEvent(effectEvent);
                }
            }
        }

        /// <summary>
        /// Unlike SetTile, this raises no event and leaves mutable unchanged.
        /// </summary>
        public void SetEmptySolid(int x, int y)
        {
            _tiles[y * width + x] = _emptySolidTile;
        }

        /// <summary>
        /// Out-of-range coordinates map to index 0, so GetTile(-1, 5) returns whatever tile is at
        /// (0, 0).
        /// </summary>
        private int GetTileIndex(int x, int y)
        {
            if (y < 0 || y >= height)
            {
                return 0;
            }

            if (x < 0 || x >= width)
            {
                return 0;
            }

            return y * width + x;
        }

        public byte GetTile(int index)
        {
            return _tiles[index];
        }

        public byte GetTile(int x, int y)
        {
            return _tiles[GetTileIndex(x, y)];
        }

        public TileBehaviorTypeProperties GetTileProps(int x, int y)
        {
            return TilePropertiesMap[GetTile(x, y)].TileBehaviourTypeProperties;
        }

        private byte GetWorldPosTile(Vec2 pos)
        {
            // Positions left of or below the map floor to -1 and so fall back to tile (0, 0).
            return GetTile(FastFloor(pos.x / TileWidth), FastFloor(pos.y / TileHeight));
        }

        public TileBehaviorTypeProperties GetWorldPosTileProps(Vec2 pos)
        {
            return TilePropertiesMap[GetWorldPosTile(pos)].TileBehaviourTypeProperties;
        }

        public Rect GetWorldPosTileRect(Vec2 pos)
        {
            var tileX = FastFloor(pos.x / TileWidth);
            var tileY = FastFloor(pos.y / TileHeight);

            return GetTileRect(tileX, tileY);
        }

        /// <summary>
        /// The rect uses the tile's offset and height. For example, a ONE_WAY tile at (4, 2) gives
        /// Rect(4, 2.7, 1, 0.3).
        /// </summary>
        public Rect GetTileRect(int x, int y)
        {
            var tileProps = GetTileProps(x, y);
            return new Rect(
                x * TileWidth,
                (y + tileProps.yOffset) * TileHeight,
                TileWidth,
                TileHeight * tileProps.physicalHeight);
        }

        /// <summary>
        /// A cast truncates toward zero, so negatives are stepped down by one. For example, 2.7
        /// gives 2 and -2.3 gives -3.
        /// </summary>
        private static int FastFloor(double x)
        {
            var r = (int) x;
            return x < r ? r - 1 : r;
        }

        public TileMap GetPredictionInstance()
        {
            return prediction.GetInstance(this);
        }

        public void CopyForPrediction(TileMap src)
        {
            id = src.id;
            gameMode = src.gameMode;
            foregroundId = src.foregroundId;
            backgroundId = src.backgroundId;
            musicId = src.musicId;
            width = src.width;
            height = src.height;
            mutable = src.mutable;

            var tilesCount = width * height;
            // Reallocated only when the size changes, so repeated copies reuse the same buffer.
            if (_tiles == null || _tiles.Length != tilesCount)
            {
                _tiles = new byte[tilesCount];
            }

            if (mutable && src._tiles != null)
            {
                _tiles.CopyValuesForPrediction(src._tiles);
            }
            else
            {
                // On a non-mutable map the copy shares the source's array, so a write through
                // either one is seen by both.
                _tiles = src._tiles;
            }

            SetObjectCreators(src._objectCreators);
            // Decorations are only visual and are shared rather than duplicated.
            _decorations = src._decorations;
            _decorationTemplates = src._decorationTemplates;
        }
    }
}
