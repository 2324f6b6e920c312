/*
 * Protobuf-serializable map from string keys to GameModeConfig entries.
 */
using System.Collections.Generic;
using ProtoBuf;

namespace PBConfig  {
[ProtoContract]
public class GameModeConfigDict : Dictionary<string, GameModeConfig> {}

}
