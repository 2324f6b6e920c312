/*
 * Protobuf contract for character skins: family, localized name, price, and Prefab and UIPrefab
 * names stored as strings, keyed in CharacterSkinConfigDict.
 */
using ProtoBuf;
using System.Collections.Generic;


namespace PBConfig {
[ProtoContract]
public class CharacterSkinConfigDict : Dictionary<string, CharacterSkinConfig> { }

[ProtoContract]
public class CharacterSkinConfig : PBConfig {

	[ProtoMember ( 1 )] public override string Uid { get; set; }
	[ProtoMember ( 2 )] public string CharacterFamily { get; set; }
	[ProtoMember ( 3 )] public string LocalizedName { get; set; }
	[ProtoMember ( 4 )] public Price Price { get; set; }
	[ProtoMember ( 5 )] public string Prefab { get; set; }
	[ProtoMember ( 6 )] public string UIPrefab { get; set; }

}

}
