/*
 * Converts match results, character state, attribute levels, rewards, prices and several error
 * enums to and from the protocol buffer wire format, using protobuf-net's ProtoWriter and
 * ProtoReader. Each message Write checks the exact runtime type, then writes a field header and
 * value for every member that is non-null or non-default, wrapping nested messages in a sub-item
 * and calling the matching Write overload. Each message Read loops over field headers, picks the
 * member by field number, skips unknown numbers, and creates the target only if the caller passed
 * null, so it always returns an instance. Nested reads pass the current member value in, so the
 * stream's fields are merged into an existing object. ServerMatchResult contains
 * ServerPlayerMatchResult, which contains OutPlayerMatchResult and Price, and dictionaries travel
 * as repeated key/value entry sub-messages.
 */
using System.Collections.Generic;
using PBConfig;
using PBGame;
using RPC.Character;
using RPC.Character.Attributes;
using RPC.Match;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class RpcSerializer : TypeModel {
		/// <summary>
		/// Reads an OutPlayerMatchResult by field number: 1 Uid, 2 CharacterUid, 3 VerifiedScores,
		/// 4 VerifiedKills, 5 VerifiedDeaths, 6 TrophiesChangeDelta, 7 XpChangeDelta, 8
		/// CoinsChangeDelta. Fields absent from the stream keep whatever the passed instance
		/// already held. For example, a stream holding only field 6 with -15 and a null instance
		/// yields a new object with TrophiesChangeDelta -15 and every other member at its
		/// constructor value.
		/// </summary>
		private static global::RPC.Match.OutPlayerMatchResult Read(global::RPC.Match.OutPlayerMatchResult instance, ProtoBuf.ProtoReader source){
				int num;
				// ReadFieldHeader returns 0 at the end of the current message or sub-item, which
				// ends the loop.
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (num != 3)
							{
								if (num != 4)
								{
									if (num != 5)
									{
										if (num != 6)
										{
											if (num != 7)
											{
												if (num != 8)
												{
													// An unknown field number is still consumed with
													// SkipField, so the reader stays aligned on the next
													// header. The instance is created first so that a
													// stream holding only unrecognised fields still
													// gives a non-null result.
													if (instance == null)
													{
														global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult = new global::RPC.Match.OutPlayerMatchResult();
														
														// The new object is registered with the reader
														// before any member is set, the same step taken in
														// every branch below.
														ProtoReader.NoteObject(outPlayerMatchResult, source);
														instance = outPlayerMatchResult;
													}
													source.SkipField();
												}
												else
												{
													if (instance == null)
													{
														global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult2 = new global::RPC.Match.OutPlayerMatchResult();
														
														ProtoReader.NoteObject(outPlayerMatchResult2, source);
														instance = outPlayerMatchResult2;
													}
													instance.CoinsChangeDelta = source.ReadInt32();
												}
											}
											else
											{
												if (instance == null)
												{
													global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult3 = new global::RPC.Match.OutPlayerMatchResult();
													
													ProtoReader.NoteObject(outPlayerMatchResult3, source);
													instance = outPlayerMatchResult3;
												}
												instance.XpChangeDelta = source.ReadInt32();
											}
										}
										else
										{
											if (instance == null)
											{
												global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult4 = new global::RPC.Match.OutPlayerMatchResult();
												
												ProtoReader.NoteObject(outPlayerMatchResult4, source);
												instance = outPlayerMatchResult4;
											}
											instance.TrophiesChangeDelta = source.ReadInt32();
										}
									}
									else
									{
										if (instance == null)
										{
											global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult5 = new global::RPC.Match.OutPlayerMatchResult();
											
											ProtoReader.NoteObject(outPlayerMatchResult5, source);
											instance = outPlayerMatchResult5;
										}
										instance.VerifiedDeaths = source.ReadInt32();
									}
								}
								else
								{
									if (instance == null)
									{
										global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult6 = new global::RPC.Match.OutPlayerMatchResult();
										
										ProtoReader.NoteObject(outPlayerMatchResult6, source);
										instance = outPlayerMatchResult6;
									}
									instance.VerifiedKills = source.ReadInt32();
								}
							}
							else
							{
								if (instance == null)
								{
									global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult7 = new global::RPC.Match.OutPlayerMatchResult();
									
									ProtoReader.NoteObject(outPlayerMatchResult7, source);
									instance = outPlayerMatchResult7;
								}
								instance.VerifiedScores = source.ReadInt32();
							}
						}
						else
						{
							if (instance == null)
							{
								global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult8 = new global::RPC.Match.OutPlayerMatchResult();
								
								ProtoReader.NoteObject(outPlayerMatchResult8, source);
								instance = outPlayerMatchResult8;
							}
							// A null string from the reader leaves the existing CharacterUid
							// unchanged rather than overwriting it.
							string text = source.ReadString();
							if (text != null)
							{
								instance.CharacterUid = text;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult9 = new global::RPC.Match.OutPlayerMatchResult();
							
							ProtoReader.NoteObject(outPlayerMatchResult9, source);
							instance = outPlayerMatchResult9;
						}
						string text2 = source.ReadString();
						if (text2 != null)
						{
							instance.Uid = text2;
						}
					}
				}
				// Reached when the message held no fields at all; an empty message still produces
				// a fresh instance, so callers never receive null.
				if (instance == null)
				{
					global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult10 = new global::RPC.Match.OutPlayerMatchResult();
					
					ProtoReader.NoteObject(outPlayerMatchResult10, source);
					instance = outPlayerMatchResult10;
				}
				return instance;
			}

			/// <summary>
			/// Writes each PlayerResults element as its own length-delimited field 1, then WinnerId
			/// as field 2 when it is not null. Example: a list of three results gives three field-1
			/// entries, while an empty list writes nothing.
			/// </summary>
			private static void Write(global::RPC.Match.ServerMatchResult instance, ProtoBuf.ProtoWriter dest){
				// Only the exact declared type is accepted; a derived type is rejected with an
				// exception instead of being written.
				if (instance.GetType() != typeof(global::RPC.Match.ServerMatchResult))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Match.ServerMatchResult), instance.GetType());
				}
				if (instance.PlayerResults != null)
				{
					List<global::RPC.Match.ServerPlayerMatchResult> playerResults = instance.PlayerResults;
					foreach (global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult in playerResults)
					{
						// WireType.String marks a length-delimited field, used for nested messages
						// as well as for strings.
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						// The element is framed by StartSubItem, then its own Write, then
						// EndSubItem with the same token, which closes the sub-item around
						// everything written in between.
						SubItemToken subItemToken = ProtoWriter.StartSubItem(serverPlayerMatchResult, dest);
						Write(serverPlayerMatchResult, dest);
						ProtoWriter.EndSubItem(subItemToken, dest);
					}
				}
				if (instance.WinnerId != null)
				{
					string winnerId = instance.WinnerId;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					ProtoWriter.WriteString(winnerId, dest);
				}
			}

			/// <summary>
			/// Reads a ServerMatchResult: field 1 appends ServerPlayerMatchResult items to
			/// PlayerResults, field 2 sets WinnerId, and other fields are skipped.
			/// </summary>
			private static global::RPC.Match.ServerMatchResult Read(global::RPC.Match.ServerMatchResult instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (instance == null)
							{
								global::RPC.Match.ServerMatchResult serverMatchResult = new global::RPC.Match.ServerMatchResult();
								
								ProtoReader.NoteObject(serverMatchResult, source);
								instance = serverMatchResult;
							}
							source.SkipField();
						}
						else
						{
							if (instance == null)
							{
								global::RPC.Match.ServerMatchResult serverMatchResult2 = new global::RPC.Match.ServerMatchResult();
								
								ProtoReader.NoteObject(serverMatchResult2, source);
								instance = serverMatchResult2;
							}
							string text = source.ReadString();
							if (text != null)
							{
								instance.WinnerId = text;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							global::RPC.Match.ServerMatchResult serverMatchResult3 = new global::RPC.Match.ServerMatchResult();
							
							ProtoReader.NoteObject(serverMatchResult3, source);
							instance = serverMatchResult3;
						}
						// obj keeps the list the instance already held, so the code can tell
						// afterwards whether it created a new one.
						List<global::RPC.Match.ServerPlayerMatchResult> list = instance.PlayerResults;
						List<global::RPC.Match.ServerPlayerMatchResult> obj = list;
						if (list == null)
						{
							list = new List<global::RPC.Match.ServerPlayerMatchResult>();
						}
						// Remembers the current field number so that consecutive repeats of the
						// same field are read in one pass.
						int fieldNumber = source.FieldNumber;
						// Each pass reads one element, and passing null to Read makes it build a
						// fresh ServerPlayerMatchResult. TryReadFieldHeader consumes the next
						// header only when it matches fieldNumber, so a different field is left
						// for the outer loop. If field 1 reappears after another field, the outer
						// loop comes back here and appends to the same list.
						do
						{
							List<global::RPC.Match.ServerPlayerMatchResult> obj2 = list;
							SubItemToken subItemToken = ProtoReader.StartSubItem(source);
							global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult = Read((global::RPC.Match.ServerPlayerMatchResult)null, source);
							ProtoReader.EndSubItem(subItemToken, source);
							obj2.Add(serverPlayerMatchResult);
						}
						while (source.TryReadFieldHeader(fieldNumber));
						// Items added to the list the instance already owned need no reassignment,
						// so list is cleared to skip the store. Only a newly created list is
						// assigned. Example: PlayerResults is null and two entries are read, so a
						// new list of 2 is assigned. PlayerResults holds 1 item and two entries
						// are read, so that same list now holds 3.
						if (obj == list)
						{
							list = null;
						}
						if (list != null)
						{
							instance.PlayerResults = list;
						}
					}
				}
				if (instance == null)
				{
					global::RPC.Match.ServerMatchResult serverMatchResult4 = new global::RPC.Match.ServerMatchResult();
					
					ProtoReader.NoteObject(serverMatchResult4, source);
					instance = serverMatchResult4;
				}
				return instance;
			}

			/// <summary>
			/// Writes the three nested messages of a ServerPlayerMatchResult: field 1 PlayerResult,
			/// 2 CharacterLevelUpReward, 3 PlayerLevelUpReward. Each is written only when non-null
			/// and each sits inside its own sub-item.
			/// </summary>
			private static void Write(global::RPC.Match.ServerPlayerMatchResult instance, ProtoBuf.ProtoWriter dest){
				if (instance.GetType() != typeof(global::RPC.Match.ServerPlayerMatchResult))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(global::RPC.Match.ServerPlayerMatchResult), instance.GetType());
				}
				if (instance.PlayerResult != null)
				{
					global::RPC.Match.OutPlayerMatchResult playerResult = instance.PlayerResult;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(playerResult, dest);
					// Resolves to the OutPlayerMatchResult overload of Write through the static
					// type of playerResult.
					Write(playerResult, dest);
					ProtoWriter.EndSubItem(subItemToken, dest);
				}
				if (instance.CharacterLevelUpReward != null)
				{
					Price characterLevelUpReward = instance.CharacterLevelUpReward;
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(characterLevelUpReward, dest);
					Write(characterLevelUpReward, dest);
					ProtoWriter.EndSubItem(subItemToken, dest);
				}
				if (instance.PlayerLevelUpReward != null)
				{
					Price playerLevelUpReward = instance.PlayerLevelUpReward;
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(playerLevelUpReward, dest);
					Write(playerLevelUpReward, dest);
					ProtoWriter.EndSubItem(subItemToken, dest);
				}
			}

			/// <summary>
			/// Reads a ServerPlayerMatchResult. For each nested field it passes the current member
			/// value into the nested Read, so the sub-item's fields are merged into the existing
			/// object, or a new one is built when the member is null.
			/// </summary>
			private static global::RPC.Match.ServerPlayerMatchResult Read(global::RPC.Match.ServerPlayerMatchResult instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (num != 3)
							{
								if (instance == null)
								{
									global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult = new global::RPC.Match.ServerPlayerMatchResult();
									
									ProtoReader.NoteObject(serverPlayerMatchResult, source);
									instance = serverPlayerMatchResult;
								}
								source.SkipField();
							}
							else
							{
								if (instance == null)
								{
									global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult2 = new global::RPC.Match.ServerPlayerMatchResult();
									
									ProtoReader.NoteObject(serverPlayerMatchResult2, source);
									instance = serverPlayerMatchResult2;
								}
								// The Price overload of Read returns the object it was given or a
								// new one, never null, so the check below passes and the member is
								// set to that object.
								Price price = instance.PlayerLevelUpReward;
								// StartSubItem limits the nested read to the sub-item's length, so
								// the inner header loop stops at that boundary instead of
								// consuming the parent's remaining fields.
								SubItemToken subItemToken = ProtoReader.StartSubItem(source);
								Price price2 = Read(price, source);
								ProtoReader.EndSubItem(subItemToken, source);
								Price price3 = price2;
								if (price3 != null)
								{
									instance.PlayerLevelUpReward = price3;
								}
							}
						}
						else
						{
							if (instance == null)
							{
								global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult3 = new global::RPC.Match.ServerPlayerMatchResult();
								
								ProtoReader.NoteObject(serverPlayerMatchResult3, source);
								instance = serverPlayerMatchResult3;
							}
							Price characterLevelUpReward = instance.CharacterLevelUpReward;
							SubItemToken subItemToken = ProtoReader.StartSubItem(source);
							Price price4 = Read(characterLevelUpReward, source);
							ProtoReader.EndSubItem(subItemToken, source);
							Price price5 = price4;
							if (price5 != null)
							{
								instance.CharacterLevelUpReward = price5;
							}
						}
					}
					else
					{
						if (instance == null)
						{
							global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult4 = new global::RPC.Match.ServerPlayerMatchResult();
							
							ProtoReader.NoteObject(serverPlayerMatchResult4, source);
							instance = serverPlayerMatchResult4;
						}
						global::RPC.Match.OutPlayerMatchResult playerResult = instance.PlayerResult;
						SubItemToken subItemToken = ProtoReader.StartSubItem(source);
						global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult = Read(playerResult, source);
						ProtoReader.EndSubItem(subItemToken, source);
						global::RPC.Match.OutPlayerMatchResult outPlayerMatchResult2 = outPlayerMatchResult;
						if (outPlayerMatchResult2 != null)
						{
							instance.PlayerResult = outPlayerMatchResult2;
						}
					}
				}
				if (instance == null)
				{
					global::RPC.Match.ServerPlayerMatchResult serverPlayerMatchResult5 = new global::RPC.Match.ServerPlayerMatchResult();
					ProtoReader.NoteObject(serverPlayerMatchResult5, source);
					instance = serverPlayerMatchResult5;
				}
				return instance;
			}

			/// <summary>
			/// Writes a CharacterAttributeType as a field-1 varint holding its underlying integer
			/// value.
			/// </summary>
			private static void Write(global::RPC.Character.CharacterAttributeType @value, ProtoBuf.ProtoWriter dest){
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)@value, dest);
			}

			/// <summary>
			/// Casts the stored integer straight back. The incoming value parameter is not used,
			/// and the number is not checked against the declared members.
			/// </summary>
			private static global::RPC.Character.CharacterAttributeType Read(global::RPC.Character.CharacterAttributeType @value, ProtoBuf.ProtoReader source){
				return (global::RPC.Character.CharacterAttributeType)source.ReadInt32();
			}

			/// <summary>
			/// Writes the four attribute levels as varints: field 1 Speed, 2 Invulnerability, 3
			/// CooldownTime, 4 LookTier, leaving out any that are 0. Example: levels 2, 0, 0, 5
			/// write only fields 1 and 4, and reading them into a new object gives 0 for the other
			/// two because they are never set.
			/// </summary>
			private static void Write(CharacterAttributesState instance, ProtoBuf.ProtoWriter dest){
				if (instance.GetType() != typeof(CharacterAttributesState))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(CharacterAttributesState), instance.GetType());
				}
				int speedAttributeLevel = instance.SpeedAttributeLevel;
				if (speedAttributeLevel != 0)
				{
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
					ProtoWriter.WriteInt32(speedAttributeLevel, dest);
				}
				int invulnerabilityAttributeLevel = instance.InvulnerabilityAttributeLevel;
				if (invulnerabilityAttributeLevel != 0)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
					ProtoWriter.WriteInt32(invulnerabilityAttributeLevel, dest);
				}
				int cooldownTimeAttributeLevel = instance.CooldownTimeAttributeLevel;
				if (cooldownTimeAttributeLevel != 0)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
					ProtoWriter.WriteInt32(cooldownTimeAttributeLevel, dest);
				}
				int lookTierAttributeLevel = instance.LookTierAttributeLevel;
				if (lookTierAttributeLevel != 0)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
					ProtoWriter.WriteInt32(lookTierAttributeLevel, dest);
				}
			}

			/// <summary>
			/// Reads the attribute levels by the same field numbers. When merging into an existing
			/// instance, a level that was 0 on the writing side is absent from the stream and so
			/// keeps its current value here.
			/// </summary>
			private static CharacterAttributesState Read(CharacterAttributesState instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (num != 3)
							{
								if (num != 4)
								{
									if (instance == null)
									{
										CharacterAttributesState characterAttributesState = new CharacterAttributesState();
										
										ProtoReader.NoteObject(characterAttributesState, source);
										instance = characterAttributesState;
									}
									source.SkipField();
								}
								else
								{
									if (instance == null)
									{
										CharacterAttributesState characterAttributesState2 = new CharacterAttributesState();
										
										ProtoReader.NoteObject(characterAttributesState2, source);
										instance = characterAttributesState2;
									}
									instance.LookTierAttributeLevel = source.ReadInt32();
								}
							}
							else
							{
								if (instance == null)
								{
									CharacterAttributesState characterAttributesState3 = new CharacterAttributesState();
									
									ProtoReader.NoteObject(characterAttributesState3, source);
									instance = characterAttributesState3;
								}
								instance.CooldownTimeAttributeLevel = source.ReadInt32();
							}
						}
						else
						{
							if (instance == null)
							{
								CharacterAttributesState characterAttributesState4 = new CharacterAttributesState();
								
								ProtoReader.NoteObject(characterAttributesState4, source);
								instance = characterAttributesState4;
							}
							instance.InvulnerabilityAttributeLevel = source.ReadInt32();
						}
					}
					else
					{
						if (instance == null)
						{
							CharacterAttributesState characterAttributesState5 = new CharacterAttributesState();
							
							ProtoReader.NoteObject(characterAttributesState5, source);
							instance = characterAttributesState5;
						}
						instance.SpeedAttributeLevel = source.ReadInt32();
					}
				}
				if (instance == null)
				{
					CharacterAttributesState characterAttributesState6 = new CharacterAttributesState();
					
					ProtoReader.NoteObject(characterAttributesState6, source);
					instance = characterAttributesState6;
				}
				return instance;
			}

			/// <summary>
			/// Writes RewardsCollection as one field-1 entry sub-message per dictionary pair, in
			/// the dictionary's enumeration order, with the key as field 1 and the flag as field 2.
			/// </summary>
			private static void Write(Rewards instance, ProtoBuf.ProtoWriter dest){
				if (instance.GetType() != typeof(Rewards))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(Rewards), instance.GetType());
				}
				if (instance.RewardsCollection != null)
				{
					Dictionary<string, bool> rewardsCollection = instance.RewardsCollection;
					foreach (KeyValuePair<string, bool> keyValuePair in rewardsCollection)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						// No object is passed for the entry sub-item, because the entry is built
						// inline from the key/value pair rather than from a stored instance.
						SubItemToken subItemToken = ProtoWriter.StartSubItem(null, dest);
						string key = keyValuePair.Key;
						if (key != null)
						{
							// An empty key is not written, and the reader defaults a missing key
							// to "", so an empty key still reads back as "".
							if (key == "")
							{
							}
							else
							{
								ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
								ProtoWriter.WriteString(key, dest);
							}
						}
						bool value = keyValuePair.Value;
						// Only true is written, so a false entry becomes a sub-message holding
						// just the key, and the reader's default of false restores it. Example:
						// {"a": true, "b": false} writes two entries, the second without field 2,
						// and reads back as the same two pairs.
						if (value)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
							ProtoWriter.WriteBoolean(value, dest);
						}
						ProtoWriter.EndSubItem(subItemToken, dest);
					}
				}
			}

			/// <summary>
			/// Reads RewardsCollection entries into the existing dictionary when there is one, or
			/// into a new one otherwise, then stores that dictionary on the instance.
			/// </summary>
			private static Rewards Read(Rewards instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (instance == null)
						{
							Rewards rewards = new Rewards();
							
							ProtoReader.NoteObject(rewards, source);
							instance = rewards;
						}
						source.SkipField();
					}
					else
					{
						if (instance == null)
						{
							Rewards rewards2 = new Rewards();
							
							ProtoReader.NoteObject(rewards2, source);
							instance = rewards2;
						}
						Dictionary<string, bool> dictionary = instance.RewardsCollection;
						if (dictionary == null)
						{
							dictionary = new Dictionary<string, bool>();
						}
						// Each pass decodes one entry sub-message with its own inner header loop:
						// field 1 is the key, field 2 the value, and anything else is skipped.
						// Consecutive field-1 entries are taken in one pass through
						// TryReadFieldHeader(1).
						do
						{
							
							SubItemToken subItemToken = ProtoReader.StartSubItem(source);
							// The key and flag start at "" and false so that an entry missing
							// either field matches what the writer left out.
							string text = "";
							bool flag = default(bool);
							int num2;
							while ((num2 = source.ReadFieldHeader()) > 0)
							{
								switch (num2)
								{
								case 1:
									text = source.ReadString();
									break;
								case 2:
									flag = source.ReadBoolean();
									break;
								default:
									source.SkipField();
									break;
								}
							}
							ProtoReader.EndSubItem(subItemToken, source);
							// The indexer overwrites, so a key repeated in the stream ends up with
							// the last value read.
							dictionary[text] = flag;
						}
						while (source.TryReadFieldHeader(1));
						Dictionary<string, bool> dictionary2 = dictionary;
						if (dictionary2 != null)
						{
							instance.RewardsCollection = dictionary2;
						}
					}
				}
				if (instance == null)
				{
					Rewards rewards3 = new Rewards();
					
					ProtoReader.NoteObject(rewards3, source);
					instance = rewards3;
				}
				return instance;
			}

			/// <summary>
			/// Writes Price.Currencies the same way as the rewards map: one field-1 entry
			/// sub-message per pair, with the key as field 1 unless it is empty and the amount as a
			/// field-2 varint unless it is 0.
			/// </summary>
			private static void Write(Price instance, ProtoBuf.ProtoWriter dest){
				if (instance.GetType() != typeof(Price))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(Price), instance.GetType());
				}
				if (instance.Currencies != null)
				{
					Dictionary<string, long> currencies = instance.Currencies;
					foreach (KeyValuePair<string, long> keyValuePair in currencies)
					{
						ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
						SubItemToken subItemToken = ProtoWriter.StartSubItem(null, dest);
						string key = keyValuePair.Key;
						if (key != null)
						{
							if (key == "")
							{
							}
							else
							{
								ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
								ProtoWriter.WriteString(key, dest);
							}
						}
						// Example: {"coins": 0, "gems": 250} writes the "coins" entry with only
						// its key, and reading it back sets "coins" to 0 from the reader's
						// default.
						long value = keyValuePair.Value;
						if (value != 0L)
						{
							ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
							ProtoWriter.WriteInt64(value, dest);
						}
						ProtoWriter.EndSubItem(subItemToken, dest);
					}
				}
			}

			/// <summary>
			/// Reads Currencies entries into the existing dictionary or a new one. A repeated key
			/// ends with the last amount read, and an entry without a key is stored under "".
			/// </summary>
			private static Price Read(Price instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (instance == null)
						{
							Price price = new Price();
							
							ProtoReader.NoteObject(price, source);
							instance = price;
						}
						source.SkipField();
					}
					else
					{
						if (instance == null)
						{
							Price price2 = new Price();
							
							ProtoReader.NoteObject(price2, source);
							instance = price2;
						}
						Dictionary<string, long> dictionary = instance.Currencies;
						if (dictionary == null)
						{
							dictionary = new Dictionary<string, long>();
						}
						do
						{
							
							SubItemToken subItemToken = ProtoReader.StartSubItem(source);
							string text = "";
							long num2 = default(long);
							int num3;
							while ((num3 = source.ReadFieldHeader()) > 0)
							{
								switch (num3)
								{
								case 1:
									text = source.ReadString();
									break;
								case 2:
									// Amounts are 64-bit, matching the WriteInt64 call in the
									// writer.
									num2 = source.ReadInt64();
									break;
								default:
									source.SkipField();
									break;
								}
							}
							ProtoReader.EndSubItem(subItemToken, source);
							dictionary[text] = num2;
						}
						while (source.TryReadFieldHeader(1));
						Dictionary<string, long> dictionary2 = dictionary;
						if (dictionary2 != null)
						{
							instance.Currencies = dictionary2;
						}
					}
				}
				if (instance == null)
				{
					Price price3 = new Price();
					
					ProtoReader.NoteObject(price3, source);
					instance = price3;
				}
				return instance;
			}

			/// <summary>
			/// Writes an InstantFinishCharacterAttributeError as a field-1 varint of its integer
			/// value.
			/// </summary>
			private static void Write(InstantFinishCharacterAttributeError @value, ProtoBuf.ProtoWriter dest){
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)@value, dest);
			}

			/// <summary>
			/// Returns the raw integer cast to the enum without checking it against the declared
			/// members, and the value argument is not used.
			/// </summary>
			private static InstantFinishCharacterAttributeError Read(InstantFinishCharacterAttributeError @value, ProtoBuf.ProtoReader source){
				return (InstantFinishCharacterAttributeError)source.ReadInt32();
			}

			/// <summary>
			/// Writes CharacterState fields 1 to 11 in order. Null strings, a null Attributes, zero
			/// numbers and false flags are skipped, so a default-valued member never appears in the
			/// output.
			/// </summary>
			private static void Write(CharacterState instance, ProtoBuf.ProtoWriter dest){
				if (instance.GetType() != typeof(CharacterState))
				{
					TypeModel.ThrowUnexpectedSubtype(typeof(CharacterState), instance.GetType());
				}
				if (instance.CharacterUid != null)
				{
					string characterUid = instance.CharacterUid;
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					ProtoWriter.WriteString(characterUid, dest);
				}
				int cxp = instance.Cxp;
				if (cxp != 0)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
					ProtoWriter.WriteInt32(cxp, dest);
				}
				if (instance.Attributes != null)
				{
					// The nested attributes go out as a field-3 sub-item through the
					// CharacterAttributesState overload of Write.
					CharacterAttributesState attributes = instance.Attributes;
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					SubItemToken subItemToken = ProtoWriter.StartSubItem(attributes, dest);
					Write(attributes, dest);
					ProtoWriter.EndSubItem(subItemToken, dest);
				}
				bool specialAbilityUnlocked = instance.SpecialAbilityUnlocked;
				if (specialAbilityUnlocked)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
					ProtoWriter.WriteBoolean(specialAbilityUnlocked, dest);
				}
				if (instance.SkinOverride != null)
				{
					string skinOverride = instance.SkinOverride;
					ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
					ProtoWriter.WriteString(skinOverride, dest);
				}
				// The two time values are doubles and use the Fixed64 wire type, eight bytes each,
				// which the reader matches with ReadDouble.
				double lastTimeAdWatched = instance.LastTimeAdWatched;
				if (lastTimeAdWatched != 0.0)
				{
					ProtoWriter.WriteFieldHeader(6, WireType.Fixed64, dest);
					ProtoWriter.WriteDouble(lastTimeAdWatched, dest);
				}
				int adsWatched = instance.AdsWatched;
				if (adsWatched != 0)
				{
					ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
					ProtoWriter.WriteInt32(adsWatched, dest);
				}
				bool isRented = instance.IsRented;
				if (isRented)
				{
					ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
					ProtoWriter.WriteBoolean(isRented, dest);
				}
				double nextTimeAdAvailable = instance.NextTimeAdAvailable;
				if (nextTimeAdAvailable != 0.0)
				{
					ProtoWriter.WriteFieldHeader(9, WireType.Fixed64, dest);
					ProtoWriter.WriteDouble(nextTimeAdAvailable, dest);
				}
				bool hasClaimedRetiredBonus = instance.HasClaimedRetiredBonus;
				if (hasClaimedRetiredBonus)
				{
					ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
					ProtoWriter.WriteBoolean(hasClaimedRetiredBonus, dest);
				}
				bool hasClaimedCompletionBonus = instance.HasClaimedCompletionBonus;
				if (hasClaimedCompletionBonus)
				{
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
					ProtoWriter.WriteBoolean(hasClaimedCompletionBonus, dest);
				}
			}

			/// <summary>
			/// Reads CharacterState by field number: 1 CharacterUid, 2 Cxp, 3 Attributes, 4
			/// SpecialAbilityUnlocked, 5 SkinOverride, 6 LastTimeAdWatched, 7 AdsWatched, 8
			/// IsRented, 9 NextTimeAdAvailable, 10 HasClaimedRetiredBonus, 11
			/// HasClaimedCompletionBonus. Because the writer omits zero and false values, such
			/// members are absent from the stream and keep their current value here.
			/// </summary>
			private static CharacterState Read(CharacterState instance, ProtoBuf.ProtoReader source){
				int num;
				while ((num = source.ReadFieldHeader()) > 0)
				{
					if (num != 1)
					{
						if (num != 2)
						{
							if (num != 3)
							{
								if (num != 4)
								{
									if (num != 5)
									{
										if (num != 6)
										{
											if (num != 7)
											{
												if (num != 8)
												{
													if (num != 9)
													{
														if (num != 10)
														{
															if (num != 11)
															{
																if (instance == null)
																{
																	CharacterState characterState = new CharacterState();
																	
																	ProtoReader.NoteObject(characterState, source);
																	instance = characterState;
																}
																source.SkipField();
															}
															else
															{
																if (instance == null)
																{
																	CharacterState characterState2 = new CharacterState();
																	
																	ProtoReader.NoteObject(characterState2, source);
																	instance = characterState2;
																}
																instance.HasClaimedCompletionBonus = source.ReadBoolean();
															}
														}
														else
														{
															if (instance == null)
															{
																CharacterState characterState3 = new CharacterState();
																
																ProtoReader.NoteObject(characterState3, source);
																instance = characterState3;
															}
															instance.HasClaimedRetiredBonus = source.ReadBoolean();
														}
													}
													else
													{
														if (instance == null)
														{
															CharacterState characterState4 = new CharacterState();
															
															ProtoReader.NoteObject(characterState4, source);
															instance = characterState4;
														}
														instance.NextTimeAdAvailable = source.ReadDouble();
													}
												}
												else
												{
													if (instance == null)
													{
														CharacterState characterState5 = new CharacterState();
														
														ProtoReader.NoteObject(characterState5, source);
														instance = characterState5;
													}
													instance.IsRented = source.ReadBoolean();
												}
											}
											else
											{
												if (instance == null)
												{
													CharacterState characterState6 = new CharacterState();
													
													ProtoReader.NoteObject(characterState6, source);
													instance = characterState6;
												}
												instance.AdsWatched = source.ReadInt32();
											}
										}
										else
										{
											if (instance == null)
											{
												CharacterState characterState7 = new CharacterState();
												
												ProtoReader.NoteObject(characterState7, source);
												instance = characterState7;
											}
											instance.LastTimeAdWatched = source.ReadDouble();
										}
									}
									else
									{
										if (instance == null)
										{
											CharacterState characterState8 = new CharacterState();
											
											ProtoReader.NoteObject(characterState8, source);
											instance = characterState8;
										}
										// A null string from the reader leaves the existing
										// SkinOverride in place.
										string text = source.ReadString();
										if (text != null)
										{
											instance.SkinOverride = text;
										}
									}
								}
								else
								{
									if (instance == null)
									{
										CharacterState characterState9 = new CharacterState();
										
										ProtoReader.NoteObject(characterState9, source);
										instance = characterState9;
									}
									instance.SpecialAbilityUnlocked = source.ReadBoolean();
								}
							}
							else
							{
								if (instance == null)
								{
									CharacterState characterState10 = new CharacterState();
									
									ProtoReader.NoteObject(characterState10, source);
									instance = characterState10;
								}
								// The existing Attributes object, if any, is passed in, so the
								// nested levels are merged into it rather than replacing it.
								CharacterAttributesState characterAttributesState = instance.Attributes;
								SubItemToken subItemToken = ProtoReader.StartSubItem(source);
								CharacterAttributesState characterAttributesState2 = Read(characterAttributesState, source);
								ProtoReader.EndSubItem(subItemToken, source);
								CharacterAttributesState characterAttributesState3 = characterAttributesState2;
								if (characterAttributesState3 != null)
								{
									instance.Attributes = characterAttributesState3;
								}
							}
						}
						else
						{
							if (instance == null)
							{
								CharacterState characterState11 = new CharacterState();
								
								ProtoReader.NoteObject(characterState11, source);
								instance = characterState11;
							}
							instance.Cxp = source.ReadInt32();
						}
					}
					else
					{
						if (instance == null)
						{
							CharacterState characterState12 = new CharacterState();
							
							ProtoReader.NoteObject(characterState12, source);
							instance = characterState12;
						}
						string text2 = source.ReadString();
						if (text2 != null)
						{
							instance.CharacterUid = text2;
						}
					}
				}
				if (instance == null)
				{
					CharacterState characterState13 = new CharacterState();
					
					ProtoReader.NoteObject(characterState13, source);
					instance = characterState13;
				}
				return instance;
			}

			/// <summary>
			/// Writes a PurchaseCharacterError as a field-1 varint of its integer value.
			/// </summary>
			private static void Write(PurchaseCharacterError @value, ProtoBuf.ProtoWriter dest){
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)@value, dest);
			}

			/// <summary>
			/// Casts the stored integer back to PurchaseCharacterError without checking it against
			/// the declared members, and the argument is not used.
			/// </summary>
			private static PurchaseCharacterError Read(PurchaseCharacterError @value, ProtoBuf.ProtoReader source){
				return (PurchaseCharacterError)source.ReadInt32();
			}

			/// <summary>
			/// Writes a PurchaseSkinError as a field-1 varint of its integer value.
			/// </summary>
			private static void Write(PurchaseSkinError @value, ProtoBuf.ProtoWriter dest){
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)@value, dest);
			}

			/// <summary>
			/// Casts the stored integer back to PurchaseSkinError without checking it against the
			/// declared members, and the argument is not used.
			/// </summary>
			private static PurchaseSkinError Read(PurchaseSkinError @value, ProtoBuf.ProtoReader source){
				return (PurchaseSkinError)source.ReadInt32();
			}

			/// <summary>
			/// Writes a StartUpgradeAttributeError like the other error enums: a field-1 varint
			/// header, then the enum's integer value.
			/// </summary>
			private static void Write(StartUpgradeAttributeError @value, ProtoBuf.ProtoWriter dest){
				ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
				ProtoWriter.WriteInt32((int)@value, dest);
			}
}
