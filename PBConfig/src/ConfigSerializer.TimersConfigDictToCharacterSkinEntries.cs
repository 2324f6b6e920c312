/*
 * Converts keyed configuration collections to and from the protobuf wire format with direct
 * ProtoWriter and ProtoReader calls. Each dictionary is written as a run of length-delimited
 * field-1 entries, and each entry is a pair message holding the string key in field 1 and the
 * config body in field 2. Reading follows the same path: dictionary, then pair, then config body.
 * Every reader fills the instance it is given, or creates one, and a dictionary or rect reader
 * never returns null. Unknown field numbers are skipped, so data carrying extra fields still
 * reads, and zero or null values are left out of the output.
 */
using System;
using System.Collections.Generic;
using PBConfig;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ConfigSerializer : TypeModel {
	/// <summary>
	/// Writes each entry as its own field-1 sub-message. An empty dictionary writes no bytes, and
	/// the reader turns that back into an empty dictionary.
	/// </summary>
	private static void Write(TimersConfigDict dict, ProtoWriter writer) {
		// Only the exact type is accepted, so a subclass instance reaches ThrowUnexpectedSubtype.
		// A null dict fails earlier, with NullReferenceException at GetType, so callers must pass
		// an instance.
		if (dict.GetType() != typeof(TimersConfigDict)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(TimersConfigDict), dict.GetType());
		}
		// The cast shows the type derives from Dictionary. Entries go out in the dictionary's own
		// enumeration order, so the output is not sorted by key.
		foreach (KeyValuePair<String, TimersConfig> pair in ((Dictionary<String, TimersConfig>)dict)) {
			// WireType.String marks a length-delimited field. StartSubItem and EndSubItem fill in
			// that length once the pair's bytes are known, so the whole pair must be written
			// between them.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write(pair, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Returns the given dict with entries added, or a new one when dict is null, and never returns
	/// null. For example, a message with three field-1 entries and one field-5 field gives three
	/// pairs, and the field-5 bytes are skipped.
	/// </summary>
	private static TimersConfigDict Read(TimersConfigDict dict, ProtoReader source) {
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = source.ReadFieldHeader()) > 0) {
			// Any field other than 1 is skipped, but an instance is created first, so a message
			// holding only unknown fields still yields an object.
			if (field != 1) {
				if (dict == null) {
					TimersConfigDict timersConfigDict = new TimersConfigDict();
					// NoteObject registers the new instance with the reader right after creation,
					// the same order every creation site in this file follows.
					ProtoReader.NoteObject(timersConfigDict, source);
					dict = timersConfigDict;
				}
				source.SkipField();
			} else {
				if (dict == null) {
					TimersConfigDict timersConfigDict2 = new TimersConfigDict();
					ProtoReader.NoteObject(timersConfigDict2, source);
					dict = timersConfigDict2;
				}
				if (dict == null) {
					dict = new TimersConfigDict();
				}
				// Keeps the field number so the inner loop can consume consecutive field-1 entries
				// without going back through the outer loop.
				int fieldNumber = source.FieldNumber;
				// Each pass reads one length-delimited pair. TryReadFieldHeader consumes the next
				// header only when it matches fieldNumber; otherwise it leaves the header for the
				// outer loop.
				do {
					TimersConfigDict target = dict;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The pair reader starts from a default pair with a null key and value, so any
					// field missing from the entry comes back as null.
					KeyValuePair<String, TimersConfig> pair = Read(default(KeyValuePair<String, TimersConfig>), source);
					// After EndSubItem, the pair is added through ICollection.Add. On a Dictionary
					// that throws on a key already present or on a null key, so a repeated or
					// missing key fails the whole read.
					ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<String, TimersConfig>>)target).Add(pair);
				} while (source.TryReadFieldHeader(fieldNumber));
			}
		}
		// Reached when the stream had no fields at all, so empty input still gives a non-null,
		// empty dictionary.
		if (dict == null) {
			TimersConfigDict timersConfigDict3 = new TimersConfigDict();
			ProtoReader.NoteObject(timersConfigDict3, source);
			dict = timersConfigDict3;
		}
		return dict;
	}

	/// <summary>
	/// Visual themes use the same layout as timers: a field-1 entry per pair, each length-prefixed
	/// by the sub-item calls.
	/// </summary>
	private static void Write(VisualThemeConfigDict dict, ProtoWriter writer) {
		if (dict.GetType() != typeof(VisualThemeConfigDict)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(VisualThemeConfigDict), dict.GetType());
		}
		foreach (KeyValuePair<String, VisualThemeConfig> pair in ((Dictionary<String, VisualThemeConfig>)dict)) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write(pair, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Mirrors the timers reader. Empty input returns a new empty VisualThemeConfigDict, and the
	/// given dict, when non-null, is filled in place rather than replaced.
	/// </summary>
	private static VisualThemeConfigDict Read(VisualThemeConfigDict dict, ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			if (field != 1) {
				if (dict == null) {
					VisualThemeConfigDict visualThemeConfigDict = new VisualThemeConfigDict();
					ProtoReader.NoteObject(visualThemeConfigDict, source);
					dict = visualThemeConfigDict;
				}
				source.SkipField();
			} else {
				if (dict == null) {
					VisualThemeConfigDict visualThemeConfigDict2 = new VisualThemeConfigDict();
					ProtoReader.NoteObject(visualThemeConfigDict2, source);
					dict = visualThemeConfigDict2;
				}
				if (dict == null) {
					dict = new VisualThemeConfigDict();
				}
				// Consecutive field-1 entries are read in this inner loop. An entry that appears
				// after an unknown field starts a new pass of the outer loop, and still lands in
				// the same dict.
				int fieldNumber = source.FieldNumber;
				do {
					VisualThemeConfigDict target = dict;
					SubItemToken token = ProtoReader.StartSubItem(source);
					KeyValuePair<String, VisualThemeConfig> pair = Read(default(KeyValuePair<String, VisualThemeConfig>), source);
					// A duplicate theme key makes the following Add throw, because entries are
					// added, not assigned by index.
					ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<String, VisualThemeConfig>>)target).Add(pair);
				} while (source.TryReadFieldHeader(fieldNumber));
			}
		}
		if (dict == null) {
			VisualThemeConfigDict visualThemeConfigDict3 = new VisualThemeConfigDict();
			ProtoReader.NoteObject(visualThemeConfigDict3, source);
			dict = visualThemeConfigDict3;
		}
		return dict;
	}

	/// <summary>
	/// Writes experience-level entries in the shared pair layout. The exact-type check rejects
	/// subclasses before any bytes are written.
	/// </summary>
	private static void Write(XPSystemConfigDict dict, ProtoWriter writer) {
		if (dict.GetType() != typeof(XPSystemConfigDict)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(XPSystemConfigDict), dict.GetType());
		}
		foreach (KeyValuePair<String, XPSystemConfig> pair in ((Dictionary<String, XPSystemConfig>)dict)) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write(pair, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Same flow as the other dictionary readers: unknown fields are skipped, consecutive field-1
	/// entries are collected, and the result is never null.
	/// </summary>
	private static XPSystemConfigDict Read(XPSystemConfigDict dict, ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			if (field != 1) {
				if (dict == null) {
					XPSystemConfigDict xpsystemConfigDict = new XPSystemConfigDict();
					ProtoReader.NoteObject(xpsystemConfigDict, source);
					dict = xpsystemConfigDict;
				}
				source.SkipField();
			} else {
				if (dict == null) {
					XPSystemConfigDict xpsystemConfigDict2 = new XPSystemConfigDict();
					ProtoReader.NoteObject(xpsystemConfigDict2, source);
					dict = xpsystemConfigDict2;
				}
				if (dict == null) {
					dict = new XPSystemConfigDict();
				}
				int fieldNumber = source.FieldNumber;
				do {
					XPSystemConfigDict target = dict;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Each entry's key and value come only from that entry's own sub-message,
					// starting from a default pair.
					KeyValuePair<String, XPSystemConfig> pair = Read(default(KeyValuePair<String, XPSystemConfig>), source);
					ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<String, XPSystemConfig>>)target).Add(pair);
				} while (source.TryReadFieldHeader(fieldNumber));
			}
		}
		if (dict == null) {
			XPSystemConfigDict xpsystemConfigDict3 = new XPSystemConfigDict();
			ProtoReader.NoteObject(xpsystemConfigDict3, source);
			dict = xpsystemConfigDict3;
		}
		return dict;
	}

	/// <summary>
	/// Writes zoom entries in the shared pair layout. Their bodies go through the zoom pair writer,
	/// called here as Write(pair, writer).
	/// </summary>
	private static void Write(ZoomConfigDict dict, ProtoWriter writer) {
		if (dict.GetType() != typeof(ZoomConfigDict)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ZoomConfigDict), dict.GetType());
		}
		foreach (KeyValuePair<String, ZoomConfig> pair in ((Dictionary<String, ZoomConfig>)dict)) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(null, writer);
			Write(pair, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Zoom dictionary reader. Unknown fields are skipped, each field-1 run is read pair by pair,
	/// and an empty stream gives an empty ZoomConfigDict.
	/// </summary>
	private static ZoomConfigDict Read(ZoomConfigDict dict, ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			if (field != 1) {
				if (dict == null) {
					ZoomConfigDict zoomConfigDict = new ZoomConfigDict();
					ProtoReader.NoteObject(zoomConfigDict, source);
					dict = zoomConfigDict;
				}
				source.SkipField();
			} else {
				if (dict == null) {
					ZoomConfigDict zoomConfigDict2 = new ZoomConfigDict();
					ProtoReader.NoteObject(zoomConfigDict2, source);
					dict = zoomConfigDict2;
				}
				if (dict == null) {
					dict = new ZoomConfigDict();
				}
				int fieldNumber = source.FieldNumber;
				do {
					ZoomConfigDict target = dict;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// The zoom pair is read inside its own sub-item, so EndSubItem checks that
					// exactly its length was consumed.
					KeyValuePair<String, ZoomConfig> pair = Read(default(KeyValuePair<String, ZoomConfig>), source);
					ProtoReader.EndSubItem(token, source);
					((ICollection<KeyValuePair<String, ZoomConfig>>)target).Add(pair);
				} while (source.TryReadFieldHeader(fieldNumber));
			}
		}
		if (dict == null) {
			ZoomConfigDict zoomConfigDict3 = new ZoomConfigDict();
			ProtoReader.NoteObject(zoomConfigDict3, source);
			dict = zoomConfigDict3;
		}
		return dict;
	}

	/// <summary>
	/// Writes up to three Fixed32 floats. Each takes a one-byte header plus four bytes, so a rect
	/// with all three heights set takes 15 bytes.
	/// </summary>
	private static void Write(ZoomRectConfig config, ProtoWriter writer) {
		if (config.GetType() != typeof(ZoomRectConfig)) {
			TypeModel.ThrowUnexpectedSubtype(typeof(ZoomRectConfig), config.GetType());
		}
		float minRectHeight = config.MinRectHeight;
		// Zero counts as unset and is omitted. Because -0f != 0f is false, negative zero is
		// dropped too, while NaN compares unequal and is written. An omitted field is left as the
		// reading instance already holds it.
		if (minRectHeight != 0f) {
			ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(minRectHeight, writer);
		}
		float defaultRectHeight = config.DefaultRectHeight;
		if (defaultRectHeight != 0f) {
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(defaultRectHeight, writer);
		}
		float maxRectHeight = config.MaxRectHeight;
		if (maxRectHeight != 0f) {
			ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(maxRectHeight, writer);
		}
	}

	/// <summary>
	/// Fills config field by field. When config is null, the first header of any kind creates it,
	/// and an empty sub-message still returns a new instance. If a field repeats, the last value
	/// wins.
	/// </summary>
	private static ZoomRectConfig Read(ZoomRectConfig config, ProtoReader source) {
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			float height;
			switch (field) {
			case 1:
				if (config == null) {
					ZoomRectConfig zoomRectConfig = new ZoomRectConfig();
					ProtoReader.NoteObject(zoomRectConfig, source);
					config = zoomRectConfig;
				}
				// ReadSingle reads the four little-endian bytes that WriteSingle produced for
				// Fixed32.
				height = source.ReadSingle();
				config.MinRectHeight = height;
				break;
			case 2:
				if (config == null) {
					ZoomRectConfig zoomRectConfig2 = new ZoomRectConfig();
					ProtoReader.NoteObject(zoomRectConfig2, source);
					config = zoomRectConfig2;
				}
				height = source.ReadSingle();
				config.DefaultRectHeight = height;
				break;
			case 3:
				if (config == null) {
					ZoomRectConfig zoomRectConfig3 = new ZoomRectConfig();
					ProtoReader.NoteObject(zoomRectConfig3, source);
					config = zoomRectConfig3;
				}
				height = source.ReadSingle();
				config.MaxRectHeight = height;
				break;
			// Unknown field numbers are skipped by their wire type after the instance exists,
			// keeping the result non-null.
			default:
				if (config == null) {
					ZoomRectConfig zoomRectConfig4 = new ZoomRectConfig();
					ProtoReader.NoteObject(zoomRectConfig4, source);
					config = zoomRectConfig4;
				}
				source.SkipField();
				break;
			}
		}
		// Reached only when no field was read, so the caller always gets an instance.
		if (config == null) {
			ZoomRectConfig zoomRectConfig5 = new ZoomRectConfig();
			ProtoReader.NoteObject(zoomRectConfig5, source);
			config = zoomRectConfig5;
		}
		return config;
	}

	/// <summary>
	/// Pair message: the key goes in field 1 and the value as length-delimited field 2. A null key
	/// or null value is simply left out.
	/// </summary>
	private static void Write(KeyValuePair<String, AchievementsConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		AchievementsConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			// The value is written through the PBConfig.PBConfig overload, so its body follows the
			// base type's layout.
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Starts from the incoming pair, so fields absent from the stream keep its key and value. A
	/// default pair with an empty message gives (null, null).
	/// </summary>
	private static KeyValuePair<String, AchievementsConfig> Read(KeyValuePair<String, AchievementsConfig> kv, ProtoReader source) {
		String key = kv.Key;
		AchievementsConfig achievementsConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				// Only a non-null string replaces the key held so far.
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				AchievementsConfig achievementsConfig2 = achievementsConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// The current value is passed to the base reader, and the result is cast back. If
				// the base reader returns a different subtype, the cast throws
				// InvalidCastException.
				AchievementsConfig achievementsConfig3 = (AchievementsConfig)Read((PBConfig.PBConfig)achievementsConfig2, source);
				ProtoReader.EndSubItem(token, source);
				// A null result keeps the earlier value rather than clearing it.
				if (achievementsConfig3 != null) {
					achievementsConfig = achievementsConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		// Built as a new pair because KeyValuePair cannot be changed after construction.
		return new KeyValuePair<String, AchievementsConfig>(key, achievementsConfig);
	}

	/// <summary>
	/// Ads entry writer, following the same key-then-value order as the other pair writers.
	/// </summary>
	private static void Write(KeyValuePair<String, AdsConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		AdsConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Same fallback as the other pair readers: a key or value not present in the stream keeps the
	/// value passed in kv.
	/// </summary>
	private static KeyValuePair<String, AdsConfig> Read(KeyValuePair<String, AdsConfig> kv, ProtoReader source) {
		String key = kv.Key;
		AdsConfig adsConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				AdsConfig adsConfig2 = adsConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Routed through the base PBConfig reader and cast to AdsConfig, so the stored
				// value must really be of that type.
				AdsConfig adsConfig3 = (AdsConfig)Read((PBConfig.PBConfig)adsConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (adsConfig3 != null) {
					adsConfig = adsConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, AdsConfig>(key, adsConfig);
	}

	/// <summary>
	/// Arena entry writer. A null ArenaConfig writes only the key, and that reads back as a pair
	/// with a null value.
	/// </summary>
	private static void Write(KeyValuePair<String, ArenaConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		ArenaConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Arena pair reader. A repeated field 1 replaces the key, and a repeated field 2 passes the
	/// current value back into the base reader.
	/// </summary>
	private static KeyValuePair<String, ArenaConfig> Read(KeyValuePair<String, ArenaConfig> kv, ProtoReader source) {
		String key = kv.Key;
		ArenaConfig arenaConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				ArenaConfig arenaConfig2 = arenaConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				ArenaConfig arenaConfig3 = (ArenaConfig)Read((PBConfig.PBConfig)arenaConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (arenaConfig3 != null) {
					arenaConfig = arenaConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, ArenaConfig>(key, arenaConfig);
	}

	/// <summary>
	/// Battle reward entry writer, using the shared key-in-field-1, body-in-field-2 shape.
	/// </summary>
	private static void Write(KeyValuePair<String, BattleAwardsConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		BattleAwardsConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Battle reward pair reader. Unknown fields inside the pair are skipped without touching key
	/// or value.
	/// </summary>
	private static KeyValuePair<String, BattleAwardsConfig> Read(KeyValuePair<String, BattleAwardsConfig> kv, ProtoReader source) {
		String key = kv.Key;
		BattleAwardsConfig battleAwardsConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				BattleAwardsConfig battleAwardsConfig2 = battleAwardsConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				BattleAwardsConfig battleAwardsConfig3 = (BattleAwardsConfig)Read((PBConfig.PBConfig)battleAwardsConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (battleAwardsConfig3 != null) {
					battleAwardsConfig = battleAwardsConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, BattleAwardsConfig>(key, battleAwardsConfig);
	}

	/// <summary>
	/// Bot entry writer, written through the base PBConfig overload like most values here.
	/// </summary>
	private static void Write(KeyValuePair<String, BotsConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		BotsConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Bot pair reader. The result is cast from the base reader's return, so a mismatched stored
	/// subtype fails at the cast.
	/// </summary>
	private static KeyValuePair<String, BotsConfig> Read(KeyValuePair<String, BotsConfig> kv, ProtoReader source) {
		String key = kv.Key;
		BotsConfig botsConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				BotsConfig botsConfig2 = botsConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				BotsConfig botsConfig3 = (BotsConfig)Read((PBConfig.PBConfig)botsConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (botsConfig3 != null) {
					botsConfig = botsConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, BotsConfig>(key, botsConfig);
	}

	/// <summary>
	/// Bundle index entries use the same pair shape as the others.
	/// </summary>
	private static void Write(KeyValuePair<String, BundleIndexConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		BundleIndexConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			// The value goes through the BundleIndexConfig overload, not the base PBConfig writer,
			// so its body follows that type's own layout.
			Write(value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	private static KeyValuePair<String, BundleIndexConfig> Read(KeyValuePair<String, BundleIndexConfig> kv, ProtoReader source) {
		String key = kv.Key;
		BundleIndexConfig bundleIndexConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				BundleIndexConfig bundleIndexConfig2 = bundleIndexConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Read through the BundleIndexConfig overload directly, so no cast is needed here.
				BundleIndexConfig bundleIndexConfig3 = Read(bundleIndexConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (bundleIndexConfig3 != null) {
					bundleIndexConfig = bundleIndexConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, BundleIndexConfig>(key, bundleIndexConfig);
	}

	/// <summary>
	/// Character entry writer. A null key and null value together write an empty pair message.
	/// </summary>
	private static void Write(KeyValuePair<String, CharacterConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		CharacterConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Character pair reader, starting from kv so unread parts keep their incoming values.
	/// </summary>
	private static KeyValuePair<String, CharacterConfig> Read(KeyValuePair<String, CharacterConfig> kv, ProtoReader source) {
		String key = kv.Key;
		CharacterConfig characterConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				CharacterConfig characterConfig2 = characterConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				CharacterConfig characterConfig3 = (CharacterConfig)Read((PBConfig.PBConfig)characterConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (characterConfig3 != null) {
					characterConfig = characterConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, CharacterConfig>(key, characterConfig);
	}

	/// <summary>
	/// Grade entry writer, with the key in field 1 and the body through the base writer in field 2.
	/// </summary>
	private static void Write(KeyValuePair<String, CharacterGradeConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		CharacterGradeConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Grade pair reader. The value read is cast to CharacterGradeConfig and replaces the current
	/// one only when non-null.
	/// </summary>
	private static KeyValuePair<String, CharacterGradeConfig> Read(KeyValuePair<String, CharacterGradeConfig> kv, ProtoReader source) {
		String key = kv.Key;
		CharacterGradeConfig characterGradeConfig = kv.Value;
		int field;
		while ((field = source.ReadFieldHeader()) > 0) {
			switch (field) {
			case 1: {
				String readKey = source.ReadString();
				if (readKey != null) {
					key = readKey;
				}
				break;
			}
			case 2: {
				CharacterGradeConfig characterGradeConfig2 = characterGradeConfig;
				SubItemToken token = ProtoReader.StartSubItem(source);
				CharacterGradeConfig characterGradeConfig3 = (CharacterGradeConfig)Read((PBConfig.PBConfig)characterGradeConfig2, source);
				ProtoReader.EndSubItem(token, source);
				if (characterGradeConfig3 != null) {
					characterGradeConfig = characterGradeConfig3;
				}
				break;
			}
			default:
				source.SkipField();
				break;
			}
		}
		return new KeyValuePair<String, CharacterGradeConfig>(key, characterGradeConfig);
	}

	/// <summary>
	/// Skin entry writer, with the same shape as the character and grade pairs.
	/// </summary>
	private static void Write(KeyValuePair<String, CharacterSkinConfig> kv, ProtoWriter writer) {
		String key = kv.Key;
		if (key != null) {
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(key, writer);
		}
		CharacterSkinConfig value = kv.Value;
		if (value != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(value, writer);
			// The skin body is written through the base PBConfig overload inside its
			// length-delimited field 2.
			Write((PBConfig.PBConfig)value, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
	}
}
