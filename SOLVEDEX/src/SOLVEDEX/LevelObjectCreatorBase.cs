/*
 * Maps numeric ids to level object creator types so that creators can be stored and rebuilt. Write
 * emits the subclass's id as one byte ahead of its own fields, CreateInstanceOfType builds an
 * empty creator from an id, and Read then fills in the subclass fields. The id byte must be read
 * and passed to CreateInstanceOfType before Read is called, because the base Read does not consume
 * it. Both maps are static and are filled once by the static constructor.
 */
using System;
using System.Collections.Generic;

namespace SOLVEDEX
{
    public abstract class LevelObjectCreatorBase
    {
        private static readonly Dictionary<int, Type> idToTypeMap = new Dictionary<int, Type>();
        private static readonly Dictionary<Type, int> typeToIdMap = new Dictionary<Type, int>();

        static LevelObjectCreatorBase()
        {
            // These ids are part of the stored format, so changing an existing mapping changes how
            // stored data is interpreted; each id must also fit in one byte.
            RegisterCreatorType(typeof(GunCreator), 0);
            RegisterCreatorType(typeof(PowerUpObjectCreator), 1);
            RegisterCreatorType(typeof(TeleportCreator), 2);
            RegisterCreatorType(typeof(SawHazardCreator), 3);
            RegisterCreatorType(typeof(SpinningFireHazardCreator), 4);
            RegisterCreatorType(typeof(JumpingLavaSpawnerCreator), 5);
            RegisterCreatorType(typeof(PlatformFlickererCreator), 6);
            RegisterCreatorType(typeof(RacketCreator), 7);
            RegisterCreatorType(typeof(BatCreator), 8);
            RegisterCreatorType(typeof(SpringCreator), 9);
            RegisterCreatorType(typeof(WindmillHazardCreator), 10);
            RegisterCreatorType(typeof(CollectableItemCreator), 11);
            RegisterCreatorType(typeof(PassivePowerUpObjectCreator), 12);
            RegisterCreatorType(typeof(TriggerCreator), 13);
            RegisterCreatorType(typeof(RopeCreator), 14);
            RegisterCreatorType(typeof(PushGrenadeThrowerCreator), 15);
            RegisterCreatorType(typeof(ForceWaveGunCreator), 16);
            RegisterCreatorType(typeof(ChestCreator), 17);
            RegisterCreatorType(typeof(BoomerangThrowerCreator), 18);
            RegisterCreatorType(typeof(DiagonalSpringCreator), 19);
            RegisterCreatorType(typeof(SpawnPointCreator), 20);
        }

        private static void RegisterCreatorType(Type creatorType, int id)
        {
            // The indexer overwrites existing entries, so a repeated id or type silently replaces
            // the earlier entry in that map.
            idToTypeMap[id] = creatorType;
            typeToIdMap[creatorType] = id;
        }

        public static LevelObjectCreatorBase CreateInstanceOfType(int creatorId)
        {
            Type type;
            if (idToTypeMap.TryGetValue(creatorId, out type))
            {
                // Activator.CreateInstance needs a public parameterless constructor on the
                // registered type.
                return (LevelObjectCreatorBase)Activator.CreateInstance(type);
            }

            throw new Exception(string.Format("No object creator type registered for id = {0}", creatorId));
        }

        public abstract BaseObject Create(GameState state, LevelObjectSpawnData spawnRect);

        public virtual void Write(OutBuffer data)
        {
            // The lookup uses the runtime type, so a subclass missing from the registry throws
            // KeyNotFoundException here.
            data.WriteByte((byte)typeToIdMap[GetType()]);
        }

        public virtual void Read(InBuffer data)
        {
        }
    }
}
