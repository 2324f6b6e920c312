/*
 * Reads tile properties for an atlas from a JSON text resource loaded by name. It expects a
 * top-level "tiles" array whose entries carry an id, a TileBehaviourType name and an optional
 * TileDisappearEffect.
 */
using System;
using System.Collections.Generic;
using BWMiniJSON;

namespace SOLVEDEX {
  public class AtlasConfigParser {
    public struct AtlasTilePropeties {
      public byte index;
      public TileBehaviourType tileBehaviourType;
      public string disappearEffect;
    }

    public AtlasConfigParser() { }

    public List<AtlasTilePropeties> Parse(string atlasName) {
      List<AtlasTilePropeties> tileProperties = new List<AtlasTilePropeties>();

      string jsonString = UnityEngine.Resources.Load<UnityEngine.TextAsset>(atlasName).text;

      Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;

      List<object> list = dict["tiles"] as List<object>;
      foreach (object li in list) {

        Dictionary<string, object> obj = li as Dictionary<string, object>;

        string tileBehaviorStr = (string)obj["TileBehaviourType"];
        // Passes null as the fallback for entries without TileDisappearEffect.
        string disappearEffect = (string)obj.Get("TileDisappearEffect", null);

        // The id arrives as a long and is cast to byte. The behaviour string must name a
        // TileBehaviourType member exactly, because Enum.Parse is called without ignoring case.
        tileProperties.Add(
          new AtlasTilePropeties() {
            index = (byte)((long)obj["id"]),
            tileBehaviourType = (TileBehaviourType)Enum.Parse(typeof(TileBehaviourType), tileBehaviorStr),
            disappearEffect = disappearEffect
          });

      }

      return tileProperties;
    }
  }
}
