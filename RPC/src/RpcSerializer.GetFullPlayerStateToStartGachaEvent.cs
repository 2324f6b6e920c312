/*
 * Converts a set of RPC and game message types to and from the protobuf wire format by hand, using
 * protobuf-net's low-level ProtoReader and ProtoWriter. Each Write emits only fields that differ
 * from their default (zero, null, or the NoError enum member), and each Read loops over field
 * headers until the current message or sub-item ends. Nested messages and map entries are framed
 * with StartSubItem/EndSubItem token pairs, which must always be called in matched order around
 * the nested Write or Read. Wallet maps appear both as a standalone message and inline inside the
 * reward messages, and every Read falls back to a fresh object so callers never receive null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

 public sealed partial class RpcSerializer : TypeModel {
    /// <summary>
    /// Reads or merges a GetFullPlayerState: when an existing instance is passed, fields present on
    /// the wire overwrite or merge into it; when null is passed, an object is created the first
    /// time any field header appears, or at the end if none do.
    /// </summary>
    private static RPC.Character.GetFullPlayerState Read(RPC.Character.GetFullPlayerState instance, ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 when the current message or sub-item is exhausted, which ends
        // the loop; any positive value is a field number.
        while ((num = source.ReadFieldHeader()) > 0) {
            // Only field 100 is known here; every other field number still forces the instance to
            // exist and is then skipped whole by SkipField, so unknown data from a newer sender
            // does not break reading.
            if (num != 100) {
                if(instance==null)
				{
					RPC.Character.GetFullPlayerState newObj = new RPC.Character.GetFullPlayerState();
					// NoteObject registers the new object with the reader before its fields are
					// filled in, matching the order protobuf-net expects for object tracking.
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				source.SkipField();
            } else {
                if(instance==null)
				{
					RPC.Character.GetFullPlayerState newObj = new RPC.Character.GetFullPlayerState();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				// The current PlayerState is passed into the nested Read, so an existing player
				// object is merged into rather than replaced; if it was null, the nested Read
				// creates one.
				PBGame.PBPlayer _PlayerState831 = instance.PlayerState;
				// StartSubItem reads the length prefix of the embedded message and limits the
				// reader to it; EndSubItem with the same token must follow, or the outer loop
				// would read past or short of the nested bytes.
				SubItemToken _PlayerStateToken = ProtoReader.StartSubItem(source);
				PBGame.PBPlayer _PlayerState832 = Read(_PlayerState831, source);
				ProtoReader.EndSubItem(_PlayerStateToken, source);
				PBGame.PBPlayer _PlayerState830 =  _PlayerState832;
				// The nested Read never returns null in this file's Read methods, so this check
				// normally passes and the result is stored back.
				if(_PlayerState830 != null)
				{
					instance.PlayerState = _PlayerState830;
				}
            }
        }
        // Reached with instance still null only when the input had no fields at all; an empty
        // payload therefore yields a default-valued object, not null.
        if(instance==null)
		{
			RPC.Character.GetFullPlayerState newObj = new RPC.Character.GetFullPlayerState();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes PlayerProgressDebug as two varint fields, trophies as field 1 and XP as field 2.
    /// </summary>
    private static void Write(RPC.Debug.PlayerProgressDebug instance, ProtoBuf.ProtoWriter dest) {
        // The type check is exact, so a subclass instance is rejected by ThrowUnexpectedSubtype
        // instead of being written with only the base fields.
        if (instance.GetType() != typeof(RPC.Debug.PlayerProgressDebug)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Debug.PlayerProgressDebug), instance.GetType());
        }
        int _playerTrophies1229 = instance.playerTrophies;
        // Zero is the wire default and is skipped; for example 150 trophies writes header byte
        // 0x08 (field 1, varint) then 0x96 0x01, while 0 trophies writes nothing.
        if (_playerTrophies1229 != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_playerTrophies1229, dest);
        }
        long _playerXP1230 = instance.playerXP;
        // XP uses a 64-bit varint; as with trophies, 0 is not written, so a reader simply leaves
        // its default.
        if (_playerXP1230 != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(_playerXP1230, dest);
        }
    }

    /// <summary>
    /// Reads PlayerProgressDebug, merging into a supplied instance; fields absent from the wire
    /// keep whatever value the instance already had.
    /// </summary>
    private static RPC.Debug.PlayerProgressDebug Read(RPC.Debug.PlayerProgressDebug instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num == 2) {
					if(instance==null)
					{
						RPC.Debug.PlayerProgressDebug newObj = new RPC.Debug.PlayerProgressDebug();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					long _playerXP1233;
					// If field 2 appears more than once, each occurrence overwrites the last, so
					// the final value on the wire wins.
					long num2 = source.ReadInt64();
					_playerXP1233 = num2;
					instance.playerXP =  _playerXP1233;
                } else {
					if(instance==null)
					{
						RPC.Debug.PlayerProgressDebug newObj = new RPC.Debug.PlayerProgressDebug();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					source.SkipField();
                }
            } else {
				if(instance==null)
				{
					RPC.Debug.PlayerProgressDebug newObj = new RPC.Debug.PlayerProgressDebug();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				int _playerTrophies1233;
				// Field 1 is read as a 32-bit integer; the same last-one-wins rule as XP applies.
				int num1 = source.ReadInt32();
				_playerTrophies1233 = num1;
				instance.playerTrophies =  _playerTrophies1233;
            }
        }
        // With no fields at all, a fresh object with zero trophies and zero XP is returned.
        if(instance==null)
		{
			RPC.Debug.PlayerProgressDebug newObj = new RPC.Debug.PlayerProgressDebug();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes CharacterDebug: field 1 is the embedded CharacterState message and field 2 is a
    /// repeated string list.
    /// </summary>
    private static void Write(RPC.Debug.CharacterDebug instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(RPC.Debug.CharacterDebug)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Debug.CharacterDebug), instance.GetType());
        }
        PBGame.CharacterState _characterState = instance.characterState;
        if (_characterState != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // Passing the object to StartSubItem lets the writer track it while its nested body is
            // written; the nested length prefix is produced when EndSubItem runs.
            SubItemToken _characterState1231 = ProtoWriter.StartSubItem(_characterState, dest);
            Write((PBGame.CharacterState)_characterState, dest);
            ProtoWriter.EndSubItem(_characterState1231, dest);
        }
        List<string> _charactersOwned = instance.charactersOwned;
        // A null list and an empty list both write nothing, so a reader cannot tell them apart.
        if (_charactersOwned != null) {
            List<string> _charactersOwned1232 = _charactersOwned;
            foreach (string _charactersOwned1232n in _charactersOwned1232) {
                // Each string gets its own field-2 header; the list is written unpacked, one
                // record per element, in list order.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                ProtoWriter.WriteString(_charactersOwned1232n, dest);
            }
        }
    }

    /// <summary>
    /// Reads CharacterDebug, merging CharacterState into any existing one and appending owned
    /// characters to any existing list.
    /// </summary>
    private static RPC.Debug.CharacterDebug Read(RPC.Debug.CharacterDebug instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num == 2) {
					if(instance==null)
					{
						RPC.Debug.CharacterDebug newObj = new RPC.Debug.CharacterDebug();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					string _charactersOwned1237;
					// Three locals hold the original list reference and the working list, so that
					// after reading it can tell whether a new list was created.
					List<string> _charactersOwned = instance.charactersOwned;
					List<string> _charactersOwned1235 = _charactersOwned;
					List<string> _charactersOwned1236 = _charactersOwned;
					// A new list is made only when the instance has none; otherwise strings are
					// appended to the existing list in place.
					if (_charactersOwned == null) {
						_charactersOwned1236 = new List<string>();
					}
					// The header for the first element was already consumed by the outer loop, so
					// its field number is remembered to detect further elements of the same field.
					int field = source.FieldNumber;
					do {
						string num1 = source.ReadString();
						_charactersOwned1237 = num1;
						_charactersOwned1236.Add(_charactersOwned1237);
					} while (source.TryReadFieldHeader(field));
					// The list is assigned back only when it was newly created; if the existing
					// list was reused, the appended items are already visible through it.
					List<string> _charactersOwned1238 =  (_charactersOwned1235!=_charactersOwned1236) ? _charactersOwned1236 : null;
					if (_charactersOwned1238 != null) {
						instance.charactersOwned = _charactersOwned1238;
					}
                } else {
					if(instance==null)
					{
						RPC.Debug.CharacterDebug newObj = new RPC.Debug.CharacterDebug();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					source.SkipField();
                }
            } else {
				if(instance==null)
				{
					RPC.Debug.CharacterDebug newObj = new RPC.Debug.CharacterDebug();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				// The existing CharacterState is handed to the nested Read so its fields are
				// merged instead of replaced.
				PBGame.CharacterState _characterState1239 = instance.characterState;
				SubItemToken _characterStateToken = ProtoReader.StartSubItem(source);
				PBGame.CharacterState _characterState1240 = Read(_characterState1239, source);
				ProtoReader.EndSubItem(_characterStateToken, source);
				PBGame.CharacterState _characterState =  _characterState1240;
				if(_characterState != null)
				{
					instance.characterState = _characterState;
				}
            }
        }
        if(instance==null)
		{
			RPC.Debug.CharacterDebug newObj = new RPC.Debug.CharacterDebug();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes SelectSkin: skin uid as field 1, character uid as field 2, and the error code as
    /// field 101.
    /// </summary>
    private static void Write(RPC.Character.SelectSkin instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(RPC.Character.SelectSkin)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.SelectSkin), instance.GetType());
        }
        string _SkinUid = instance.SkinUid;
        // Null strings are skipped; an empty string is still written, with a zero length.
        if (_SkinUid != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_SkinUid, dest);
        }
        string _CharacterUid = instance.CharacterUid;
        if (_CharacterUid != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(_CharacterUid, dest);
        }
        RPC.Character.SelectSkinError _Error = instance.Error;
        // The NoError member is treated as the default and omitted; any other value is written as
        // its integer, and field 101 needs a two-byte header (0xA8 0x06).
        if (_Error != RPC.Character.SelectSkinError.SelectSkinNoError) {
            ProtoWriter.WriteFieldHeader(101, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)_Error, dest);
        }
    }

    /// <summary>
    /// Reads SelectSkin, routing fields 1, 2 and 101 to their members and skipping the rest.
    /// </summary>
    private static RPC.Character.SelectSkin Read(RPC.Character.SelectSkin instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            // This one local receives whichever string field is being read in the current loop
            // pass, for both field 1 and field 2.
            string _CharacterUid1247;
            if (num != 1) {
                if (num != 2) {
                    if (num != 101) {
						if(instance==null)
						{
							RPC.Character.SelectSkin newObj = new RPC.Character.SelectSkin();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						source.SkipField();
                    } else {
						if(instance==null)
						{
							RPC.Character.SelectSkin newObj = new RPC.Character.SelectSkin();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						RPC.Character.SelectSkinError _Error1249;
						int num1 = source.ReadInt32();
						// The integer is cast without a range check, so a value with no named enum
						// member is still stored in Error.
						_Error1249 = (RPC.Character.SelectSkinError)num1;
						instance.Error =  _Error1249;
                    }
                } else {
					if(instance==null)
					{
						RPC.Character.SelectSkin newObj = new RPC.Character.SelectSkin();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					string _CharacterUid1245 = source.ReadString();
					_CharacterUid1247 = _CharacterUid1245;
					// A string read from the wire is stored only when non-null, so an existing
					// value is kept otherwise.
					if(_CharacterUid1247!=null)
					{
						instance.CharacterUid = _CharacterUid1247;
					}
                }
            } else {
				if(instance==null)
				{
					RPC.Character.SelectSkin newObj = new RPC.Character.SelectSkin();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				string _SkinUid1246 = source.ReadString();
				_CharacterUid1247 = _SkinUid1246;
				if(_CharacterUid1247!=null)
				{
					instance.SkinUid = _CharacterUid1247;
				}
            }
        }
        if(instance==null)
		{
			RPC.Character.SelectSkin newObj = new RPC.Character.SelectSkin();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes GetRewardCompleteCharacter: request uid as field 1, response uid as field 100, the
    /// wallet map as repeated field 101, and the error as field 102.
    /// </summary>
    private static void Write(RPC.Character.GetRewardCompleteCharacter instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(RPC.Character.GetRewardCompleteCharacter)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.GetRewardCompleteCharacter), instance.GetType());
        }
        string _RequestCharacterUid = instance.RequestCharacterUid;
        if (_RequestCharacterUid != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_RequestCharacterUid, dest);
        }
        string _ResponseCharacterUid = instance.ResponseCharacterUid;
        if (_ResponseCharacterUid != null) {
            ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
            ProtoWriter.WriteString(_ResponseCharacterUid, dest);
        }
        PBGame.Wallet _WalletUpdate = instance.WalletUpdate;
        if (_WalletUpdate != null) {
            // Each wallet entry becomes its own length-delimited field-101 record holding a key
            // (field 1) and a value (field 2), like a protobuf map entry.
            foreach (KeyValuePair<string, PBGame.PBWalletCurrency> _WalletUpdate1248 in (PBGame.Wallet)_WalletUpdate) {
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                // Null is passed because a key/value pair is not a tracked object; only the
                // framing token matters here.
                SubItemToken _WalletUpdate1251 = ProtoWriter.StartSubItem(null, dest);
                string _WalletUpdate1249 = _WalletUpdate1248.Key;
                // A null or empty key is omitted; the reader defaults a missing key to "", so an
                // empty key round-trips. For key "coins" with Bought 5, the entry body is 0x0A
                // 0x05 "coins" 0x12 0x02 0x08 0x05.
                if (_WalletUpdate1249 != null && _WalletUpdate1249 != "") {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(_WalletUpdate1249, dest);
                }
                PBGame.PBWalletCurrency _WalletUpdate1252 = _WalletUpdate1248.Value;
                // A null currency value writes only the key, and the reader then stores null for
                // that key.
                if (_WalletUpdate1252 != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken _WalletUpdate1250 = ProtoWriter.StartSubItem(_WalletUpdate1252, dest);
                    Write((PBGame.PBWalletCurrency)_WalletUpdate1252, dest);
                    ProtoWriter.EndSubItem(_WalletUpdate1250, dest);
                }
                ProtoWriter.EndSubItem(_WalletUpdate1251, dest);
            }
        }
        RPC.Character.GetRewardCompleteCharacterError _Error = instance.Error;
        // As with SelectSkin, the NoError member is not written, so a missing field 102 reads back
        // as the enum default.
        if (_Error != RPC.Character.GetRewardCompleteCharacterError.GetRewardCompleteCharacterNoError) {
            ProtoWriter.WriteFieldHeader(102, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)_Error, dest);
        }
    }

    /// <summary>
    /// Reads GetRewardCompleteCharacter; wallet entries are merged into any existing wallet, while
    /// strings and error overwrite.
    /// </summary>
    private static RPC.Character.GetRewardCompleteCharacter Read(RPC.Character.GetRewardCompleteCharacter instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            string _ResponseCharacterUid1256;
            if (num != 1) {
                if (num != 100) {
                    if (num != 101) {
                        if (num != 102) {
							if(instance==null)
							{
								RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
								ProtoReader.NoteObject(newObj, source);
								instance = newObj;
							}
							source.SkipField();
                        } else {
							if(instance==null)
							{
								RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
								ProtoReader.NoteObject(newObj, source);
								instance = newObj;
							}
							RPC.Character.GetRewardCompleteCharacterError _Error1266;
							int num1 = source.ReadInt32();
							_Error1266 = (RPC.Character.GetRewardCompleteCharacterError)num1;
							instance.Error =  _Error1266;
                        }
                    } else {
						if(instance==null)
						{
							RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						PBGame.Wallet _WalletUpdate = instance.WalletUpdate;
						PBGame.Wallet _WalletUpdate1259 = _WalletUpdate;
						// The existing wallet is reused when present, so entries from the wire are
						// added to or replace entries already held.
						if (_WalletUpdate == null) {
							_WalletUpdate1259 = _WalletUpdate = new PBGame.Wallet();
						}
						int field = source.FieldNumber;
						do {
							string _walletUpdate;
							PBGame.PBWalletCurrency _walletUpdate1263;
							// Key and value are reset for each entry, so an entry missing a key
							// lands under "" and one missing a value stores null.
							_walletUpdate = "";
							_walletUpdate1263 = default(PBGame.PBWalletCurrency);
							// Each map entry is its own sub-item; the inner loop below ends when
							// this entry's bytes run out, not at the end of the whole message.
							SubItemToken _WalletUpdate1260t = ProtoReader.StartSubItem(source);
							int num1;
							while ((num1 = source.ReadFieldHeader()) > 0) {
								switch (num1) {
									// Field number 0 is not valid protobuf; the inner loop
									// condition already stops on 0, so this case does nothing.
									case 0: break;
									case 1:
										string _walletUpdate1261 = source.ReadString();
										_walletUpdate = _walletUpdate1261;
										break;
									case 2:
										PBGame.PBWalletCurrency _instance1267 = _walletUpdate1263;
										SubItemToken _walletUpdate1263t = ProtoReader.StartSubItem(source);
										// Read is called with the current value, which is null for
										// the first field-2 record of an entry, so a new currency
										// object is created; a second field 2 in the same entry
										// merges into it.
										PBGame.PBWalletCurrency _walletUpdate1264 = Read(_instance1267, source);
										ProtoReader.EndSubItem(_walletUpdate1263t, source);
										_walletUpdate1263 = _walletUpdate1264;
										break;
									// Unknown fields inside an entry are skipped, keeping the
									// entry readable if it carries more than key and value.
									default: source.SkipField(); break;
								}
							}
							ProtoReader.EndSubItem(_WalletUpdate1260t, source);
							// The indexer stores the entry, so a repeated key replaces the earlier
							// value; two "coins" entries leave only the later one.
							_WalletUpdate1259[_walletUpdate] = _walletUpdate1263;
						} while (source.TryReadFieldHeader(field));
						PBGame.Wallet _WalletUpdate1260 = _WalletUpdate1259;
						// The wallet is never null at this point; it is assigned back so a newly
						// created wallet reaches the instance.
						if (_WalletUpdate1260 != null) {
							instance.WalletUpdate = _WalletUpdate1260;
						}
                    }
                } else {
					if(instance==null)
					{
						RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					string _ResponseCharacterUid1255 = source.ReadString();
					_ResponseCharacterUid1256 = _ResponseCharacterUid1255;
					if(_ResponseCharacterUid1256!=null)
					{
						instance.ResponseCharacterUid = _ResponseCharacterUid1256;
					}
                }
            } else {
				if(instance==null)
				{
					RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				string _RequestCharacterUid1254 = source.ReadString();
				_ResponseCharacterUid1256 = _RequestCharacterUid1254;
				if(_ResponseCharacterUid1256!=null)
				{
					instance.RequestCharacterUid = _ResponseCharacterUid1256;
				}
            }
        }
        if(instance==null)
		{
			RPC.Character.GetRewardCompleteCharacter newObj = new RPC.Character.GetRewardCompleteCharacter();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes a Wallet as a standalone message: each key/value pair is a length-delimited field-1
    /// record, with the pair's body written by the KeyValuePair overload.
    /// </summary>
    private static void Write(PBGame.Wallet instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(PBGame.Wallet)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.Wallet), instance.GetType());
        }
        foreach (KeyValuePair<string, PBGame.PBWalletCurrency> instancen in instance) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // As with inline maps, the entry sub-item is started with null because the pair itself
            // is not a tracked object.
            SubItemToken _instance1268 = ProtoWriter.StartSubItem(null, dest);
            Write(instancen, dest);
            ProtoWriter.EndSubItem(_instance1268, dest);
        }
    }

    /// <summary>
    /// Reads a standalone Wallet, adding each field-1 entry to the supplied or newly created
    /// wallet.
    /// </summary>
    private static PBGame.Wallet Read(PBGame.Wallet instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num != 1) {
				if(instance==null)
				{
					PBGame.Wallet newObj = new PBGame.Wallet();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				source.SkipField();
            } else {
				if(instance==null)
				{
					PBGame.Wallet newObj = new PBGame.Wallet();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				// Entries are added to the instance itself; nothing is assigned back since the
				// wallet is the object being filled.
				PBGame.Wallet _instance1269 = instance;
				int field = source.FieldNumber;
				do {
					KeyValuePair<string, PBGame.PBWalletCurrency> _keyValuePair;
					// Each entry starts from a default pair and is decoded by the KeyValuePair
					// Read overload inside its own sub-item.
					_keyValuePair = default(KeyValuePair<string, PBGame.PBWalletCurrency>);
					SubItemToken keyValuePairToken = ProtoReader.StartSubItem(source);
					KeyValuePair<string, PBGame.PBWalletCurrency> _instance1270 = _keyValuePair;
					KeyValuePair<string, PBGame.PBWalletCurrency> _keyValuePair1271 = Read(_instance1270, source);
					ProtoReader.EndSubItem(keyValuePairToken, source);
					_keyValuePair = _keyValuePair1271;
					((ICollection<KeyValuePair<string, PBGame.PBWalletCurrency>>)_instance1269).Add(_keyValuePair);
				} while (source.TryReadFieldHeader(field));
            }
        }
        if(instance==null)
		{
			PBGame.Wallet newObj = new PBGame.Wallet();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes one currency's totals as three 64-bit varint fields: bought (1), earned (2) and spent
    /// (3).
    /// </summary>
    private static void Write(PBGame.PBWalletCurrency instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(PBGame.PBWalletCurrency)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(PBGame.PBWalletCurrency), instance.GetType());
        }
        long _Bought = instance.Bought;
        // Each total is omitted when zero; a currency with only Spent 20 writes just 0x18 0x14.
        if (_Bought != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(_Bought, dest);
        }
        long _Earned = instance.Earned;
        if (_Earned != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(_Earned, dest);
        }
        long _Spent = instance.Spent;
        if (_Spent != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt64(_Spent, dest);
        }
    }

    /// <summary>
    /// Reads a currency's totals, overwriting only the fields present; a value that is absent keeps
    /// the instance's existing total.
    /// </summary>
    private static PBGame.PBWalletCurrency Read(PBGame.PBWalletCurrency instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            if (num != 1) {
                if (num != 2) {
                    if (num == 3) {
						if(instance==null)
						{
							PBGame.PBWalletCurrency newObj = new PBGame.PBWalletCurrency();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						long _Spent1276;
						long num2 = source.ReadInt64();
						_Spent1276 = num2;
						instance.Spent =  _Spent1276;
                    } else {
						if(instance==null)
						{
							PBGame.PBWalletCurrency newObj = new PBGame.PBWalletCurrency();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						source.SkipField();
                    }
                } else {
					if(instance==null)
					{
						PBGame.PBWalletCurrency newObj = new PBGame.PBWalletCurrency();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					long _Earned1274;
					long num1 = source.ReadInt64();
					_Earned1274 = num1;
					instance.Earned =  _Earned1274;
                }
            } else {
				if(instance==null)
				{
					PBGame.PBWalletCurrency newObj = new PBGame.PBWalletCurrency();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				long _Bought1273;
				long num2 = source.ReadInt64();
				_Bought1273 = num2;
				instance.Bought =  _Bought1273;
            }
        }
        if(instance==null)
		{
			PBGame.PBWalletCurrency newObj = new PBGame.PBWalletCurrency();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes GetRewardRetireCharacter with the same field layout as GetRewardCompleteCharacter: 1,
    /// 100, map entries on 101, and error on 102.
    /// </summary>
    private static void Write(RPC.Character.GetRewardRetireCharacter instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(RPC.Character.GetRewardRetireCharacter)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Character.GetRewardRetireCharacter), instance.GetType());
        }
        string _RequestCharacterUid = instance.RequestCharacterUid;
        if (_RequestCharacterUid != null) {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(_RequestCharacterUid, dest);
        }
        string _ResponseCharacterUid = instance.ResponseCharacterUid;
        if (_ResponseCharacterUid != null) {
            ProtoWriter.WriteFieldHeader(100, WireType.String, dest);
            ProtoWriter.WriteString(_ResponseCharacterUid, dest);
        }
        PBGame.Wallet _WalletUpdate = instance.WalletUpdate;
        if (_WalletUpdate != null) {
            foreach (KeyValuePair<string, PBGame.PBWalletCurrency> _WalletUpdate1275 in (PBGame.Wallet)_WalletUpdate) {
                ProtoWriter.WriteFieldHeader(101, WireType.String, dest);
                // Each wallet entry is framed as its own sub-item with key as field 1 and currency
                // as field 2.
                SubItemToken _WalletUpdate1278 = ProtoWriter.StartSubItem(null, dest);
                string _WalletUpdate1276 = _WalletUpdate1275.Key;
                // An empty or null key is left out, and the reader puts such an entry under "".
                if (_WalletUpdate1276 != null && _WalletUpdate1276 != "") {
                    ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                    ProtoWriter.WriteString(_WalletUpdate1276, dest);
                }
                PBGame.PBWalletCurrency _WalletUpdate1279 = _WalletUpdate1275.Value;
                if (_WalletUpdate1279 != null) {
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken _WalletUpdate1277 = ProtoWriter.StartSubItem(_WalletUpdate1279, dest);
                    Write((PBGame.PBWalletCurrency)_WalletUpdate1279, dest);
                    ProtoWriter.EndSubItem(_WalletUpdate1277, dest);
                }
                ProtoWriter.EndSubItem(_WalletUpdate1278, dest);
            }
        }
        RPC.Character.GetRewardRetireCharacterError _Error = instance.Error;
        // Only a non-NoError result is put on the wire.
        if (_Error != RPC.Character.GetRewardRetireCharacterError.GetRewardRetireCharacterNoError) {
            ProtoWriter.WriteFieldHeader(102, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)_Error, dest);
        }
    }

    /// <summary>
    /// Reads GetRewardRetireCharacter with the same merge rules as the complete-character reader:
    /// strings and error overwrite, wallet entries merge.
    /// </summary>
    private static RPC.Character.GetRewardRetireCharacter Read(RPC.Character.GetRewardRetireCharacter instance, ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            string _ResponseCharacterUid1285;
            if (num != 1) {
                if (num != 100) {
                    if (num != 101) {
                        if (num != 102) {
							if(instance==null)
							{
								RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
								ProtoReader.NoteObject(newObj, source);
								instance = newObj;
							}
							source.SkipField();
                        } else {
							if(instance==null)
							{
								RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
								ProtoReader.NoteObject(newObj, source);
								instance = newObj;
							}
							RPC.Character.GetRewardRetireCharacterError _Error1295;
							int num1 = source.ReadInt32();
							_Error1295 = (RPC.Character.GetRewardRetireCharacterError)num1;
							instance.Error =  _Error1295;
                        }
                    } else {
						if(instance==null)
						{
							RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
							ProtoReader.NoteObject(newObj, source);
							instance = newObj;
						}
						PBGame.Wallet _WalletUpdate = instance.WalletUpdate;
						PBGame.Wallet _WalletUpdate1288 = _WalletUpdate;
						// An existing wallet is reused; a new one is made only when the instance
						// has none.
						if (_WalletUpdate == null) {
							_WalletUpdate1288 = _WalletUpdate = new PBGame.Wallet();
						}
						int field = source.FieldNumber;
						do {
							string _walletUpdate;
							PBGame.PBWalletCurrency _walletUpdate1292;
							// Defaults are reset per entry so nothing carries over from the
							// previous entry.
							_walletUpdate = "";
							_walletUpdate1292 = default(PBGame.PBWalletCurrency);
							SubItemToken _WalletUpdate1289t = ProtoReader.StartSubItem(source);
							int num1;
							while ((num1 = source.ReadFieldHeader()) > 0) {
								switch (num1) {
									case 0: break;
									case 1:
										string _walletUpdate1290 = source.ReadString();
										_walletUpdate = _walletUpdate1290;
										break;
									case 2:
										PBGame.PBWalletCurrency _instance1296 = _walletUpdate1292;
										SubItemToken _walletUpdate1292t = ProtoReader.StartSubItem(source);
										// A null starting value makes the currency Read create a
										// fresh object for this entry.
										PBGame.PBWalletCurrency _walletUpdate1293 = Read(_instance1296, source);
										ProtoReader.EndSubItem(_walletUpdate1292t, source);
										_walletUpdate1292 = _walletUpdate1293;
										break;
									default: source.SkipField(); break;
								}
							}
							ProtoReader.EndSubItem(_WalletUpdate1289t, source);
							// Later entries with the same key overwrite earlier ones.
							_WalletUpdate1288[_walletUpdate] = _walletUpdate1292;
						} while (source.TryReadFieldHeader(field));
						PBGame.Wallet _WalletUpdate1289 = _WalletUpdate1288;
						if (_WalletUpdate1289 != null) {
							instance.WalletUpdate = _WalletUpdate1289;
						}
                    }
                } else {
					if(instance==null)
					{
						RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
						ProtoReader.NoteObject(newObj, source);
						instance = newObj;
					}
					string _ResponseCharacterUid1284 = source.ReadString();
					_ResponseCharacterUid1285 = _ResponseCharacterUid1284;
					if(_ResponseCharacterUid1285!=null)
					{
						instance.ResponseCharacterUid = _ResponseCharacterUid1285;
					}
                }
            } else {
				if(instance==null)
				{
					RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
					ProtoReader.NoteObject(newObj, source);
					instance = newObj;
				}
				string _RequestCharacterUid1283 = source.ReadString();
				_ResponseCharacterUid1285 = _RequestCharacterUid1283;
				if(_ResponseCharacterUid1285!=null)
				{
					instance.RequestCharacterUid = _ResponseCharacterUid1285;
				}
            }
        }
        if(instance==null)
		{
			RPC.Character.GetRewardRetireCharacter newObj = new RPC.Character.GetRewardRetireCharacter();
			ProtoReader.NoteObject(newObj, source);
			instance = newObj;
		}
		return instance;
    }

    /// <summary>
    /// Writes StartGachaEvent: times as doubles in fields 100, 102, 104 and 105, counts and seed as
    /// varints in 103 and 107, and the error as field 106.
    /// </summary>
    private static void Write(RPC.Gacha.StartGachaEvent instance, ProtoBuf.ProtoWriter dest) {
        if (instance.GetType() != typeof(RPC.Gacha.StartGachaEvent)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(RPC.Gacha.StartGachaEvent), instance.GetType());
        }
        double _NextFreeRollTime = instance.NextFreeRollTime;
        // Doubles use the fixed 8-byte wire type; the test against 0.0 also treats -0.0 as zero
        // and skips it, while NaN compares unequal and is written.
        if (_NextFreeRollTime != 0.0) {
            ProtoWriter.WriteFieldHeader(100, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_NextFreeRollTime, dest);
        }
        double _LastFreeRollTimestamp = instance.LastFreeRollTimestamp;
        if (_LastFreeRollTimestamp != 0.0) {
            ProtoWriter.WriteFieldHeader(102, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_LastFreeRollTimestamp, dest);
        }
        int _FreeRollsAvailable = instance.FreeRollsAvailable;
        if (_FreeRollsAvailable != 0) {
            // Free roll count is a varint; a negative int32 would take ten bytes on the wire, and
            // zero is not written.
            ProtoWriter.WriteFieldHeader(103, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_FreeRollsAvailable, dest);
        }
        double _LastTimeAdsWatched = instance.LastTimeAdsWatched;
        if (_LastTimeAdsWatched != 0.0) {
            ProtoWriter.WriteFieldHeader(104, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_LastTimeAdsWatched, dest);
        }
        double _NextAdsTimestamp = instance.NextAdsTimestamp;
        if (_NextAdsTimestamp != 0.0) {
            ProtoWriter.WriteFieldHeader(105, WireType.Fixed64, dest);
            ProtoWriter.WriteDouble(_NextAdsTimestamp, dest);
        }
        RPC.Gacha.StartGachaEventError _Error = instance.Error;
        // The NoError result is omitted like any other default.
        if (_Error != RPC.Gacha.StartGachaEventError.StartGachaEventNoError) {
            ProtoWriter.WriteFieldHeader(106, WireType.Variant, dest);
            ProtoWriter.WriteInt32((int)_Error, dest);
        }
        int _RouletteRandomSeed = instance.RouletteRandomSeed;
        // A seed of 0 is not written, so a reader cannot tell an explicit 0 from an absent seed.
        if (_RouletteRandomSeed != 0) {
            ProtoWriter.WriteFieldHeader(107, WireType.Variant, dest);
            ProtoWriter.WriteInt32(_RouletteRandomSeed, dest);
        }
    }

}
