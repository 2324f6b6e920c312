/*
 * Maps string keys to bundle index entries holding a name, an integer version and dependency
 * names. BundleIndexConfig does not derive from PBConfig.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace PBConfig {

[ProtoContract]
public class BundleIndexMap : Dictionary<string, BundleIndexConfig> { }

[ProtoContract]
public class BundleIndexConfig {

	[ProtoMember ( 1 )] public string bundlename { get; set; }
	[ProtoMember ( 2 )] public int version { get; set; }
	[ProtoMember ( 3 )] public List<string> dependencies { get; set; }
}

}
