/*
 * Reads and writes several RPC messages in the protocol buffer wire format through protobuf-net's
 * low-level ProtoReader and ProtoWriter. Each Read overload loops over field headers, creates its
 * target object on first need, stores each known field by number and skips the rest. Each Write
 * overload first rejects subclasses, then emits every field that holds a non-default value as a
 * header followed by its payload. Nested messages are framed by paired StartSubItem/EndSubItem
 * calls, and their contents are handled by the Read or Write overload for the nested type. A field
 * number used by a Write must match the case label in the Read for the same type, or the value is
 * skipped on reading.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

using RPC.Gacha;
using RPC.Debug;
using RPC.Match;
using RPC.Popcorn;
using PBGame;

public sealed partial class RpcSerializer : TypeModel
{
	/// <summary>
	/// Fills instanceToPopulate, or a new StartGachaEvent when it is null, from the current message
	/// and always returns a non-null object. Field numbers 100 and 102 to 107 are recognised; 101,
	/// like any unlisted number, falls to default and is skipped.
	/// </summary>
	static StartGachaEvent Read (StartGachaEvent instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		// ReadFieldHeader returns zero or less at the end of the current message or sub-item,
		// which ends the loop.
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// double NextFreeRollTime
			case 100: {
				// The object is created only when the first field arrives and is registered with
				// the reader through NoteObject before any value is stored in it.
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
	
				// A double is read as a fixed 64-bit value; a repeated field simply overwrites the
				// earlier value, so the last occurrence wins.
				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.NextFreeRollTime = temporaryValue;
				break;
			}
			// double LastFreeRollTimestamp
			case 102: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
	
				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.LastFreeRollTimestamp = temporaryValue;
				break;
			}
			// int FreeRollsAvailable
			case 103: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
	
				int temporaryValue = reader_.ReadInt32 ();
				instanceToPopulate.FreeRollsAvailable = temporaryValue;
				break;
			}
			// double LastTimeAdsWatched
			case 104: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
	
				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.LastTimeAdsWatched = temporaryValue;
				break;
			}
			// double NextAdsTimestamp
			case 105: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
	
				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.NextAdsTimestamp = temporaryValue;
				break;
			}
			// StartGachaEventError Error
			case 106: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);

				// The enum travels as a varint and is cast without any check, so an unknown number
				// such as 9 is stored as (StartGachaEventError)9 rather than rejected.
				StartGachaEventError temporaryValue = (StartGachaEventError)reader_.ReadInt32();
				instanceToPopulate.Error = temporaryValue;
				break;
			}
			// int RouletteRandomSeed
			case 107: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);

				int temporaryValue = reader_.ReadInt32 ();
				instanceToPopulate.RouletteRandomSeed = temporaryValue;
				break;
			}
			
			// Unknown fields still force the object to exist, and SkipField consumes the whole
			// payload according to its wire type so the next header read lands on a field
			// boundary.
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		// Covers a message with no fields at all: an empty payload still yields a fresh instance
		// instead of null.
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new StartGachaEvent (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises a DebugPopcorn whose only field, 1, is a nested PBPopcorn; a null Popcorn writes
	/// nothing, producing an empty message.
	/// </summary>
	static void Write (DebugPopcorn instance, ProtoBuf.ProtoWriter writer_)
	{
		// Only the exact type is accepted, because the fields written here are those of
		// DebugPopcorn alone; a subclass would lose its extra data, so ThrowUnexpectedSubtype
		// raises an error instead.
		if (instance.GetType() != typeof(DebugPopcorn)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(DebugPopcorn), instance.GetType ());
		}
		{
			PBPopcorn value = instance.Popcorn;
			if (value != null) {
				// A nested message uses the length-delimited String wire type; StartSubItem opens
				// the frame and EndSubItem closes it with the same token, so the pair must always
				// match.
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				// Resolves to the Write overload for PBPopcorn, which emits the nested fields
				// inside the open frame.
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a DebugPopcorn; when field 1 appears, its bytes are read as a bounded sub-item into
	/// a PBPopcorn.
	/// </summary>
	static DebugPopcorn Read (DebugPopcorn instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// PBPopcorn Popcorn
			case 1: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new DebugPopcorn (), reader_);

				// The current Popcorn is passed in so a second occurrence of field 1 merges into
				// the same object instead of replacing it, following protocol buffer merge rules.
				PBPopcorn oldValue = instanceToPopulate.Popcorn;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				PBPopcorn temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				// Assignment happens only for a non-null result, so an existing Popcorn is never
				// cleared by this step.
				if (((object)temporaryValue) != null) {
					instanceToPopulate.Popcorn = temporaryValue;
				}
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new DebugPopcorn (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new DebugPopcorn (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises GetOfflineMatchResult with fields 1 to 5 and 100 to 101. Defaults are omitted:
	/// null strings and objects, Duration 0, DidQuitGame false and Error equal to its zero value
	/// produce no bytes, and the reader then leaves those members at whatever the target already
	/// held.
	/// </summary>
	static void Write (GetOfflineMatchResult instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(GetOfflineMatchResult)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(GetOfflineMatchResult), instance.GetType ());
		}
		{
			// Only null is skipped here, so an empty RoomId is still written as a zero-length
			// string.
			string value = instance.RoomId;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
				ProtoBuf.ProtoWriter.WriteString (value, writer_);
			}
		}
		{
			InGameStatsTestimony value = instance.InGameStatsTestimony;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
		{
			string value = instance.SequenceId;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.String, writer_);
				ProtoBuf.ProtoWriter.WriteString (value, writer_);
			}
		}
		{
			// An int goes out as a varint; a negative value such as -1 takes ten bytes under
			// protocol buffer int32 encoding, while 300 takes two.
			int value = instance.Duration;
			if (value != (0)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 (value, writer_);
			}
		}
		{
			bool value = instance.DidQuitGame;
			if (value != (false)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (5, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteBoolean (value, writer_);
			}
		}
		{
			// Field 100 carries a nested OutMatchResult, framed and written by its own Write
			// overload like field 2.
			OutMatchResult value = instance.OutMatchResultResponse;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (100, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
		{
			// The error enum is omitted when it equals default, that is numeric zero, and
			// otherwise written as its int value.
			GetMatchResultError value = instance.Error;
			if (value != (default(GetMatchResultError))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (101, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 ((int)value, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a GetOfflineMatchResult, recognising exactly the field numbers written by the
	/// matching Write overload above.
	/// </summary>
	static GetOfflineMatchResult Read (GetOfflineMatchResult instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// string RoomId
			case 1: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				// Only a non-null string is assigned, so the member keeps its prior value
				// otherwise.
				string temporaryValue = reader_.ReadString ();
				if (((object)temporaryValue) != null) {
					instanceToPopulate.RoomId = temporaryValue;
				}
				break;
			}
			// InGameStatsTestimony InGameStatsTestimony
			case 2: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				// Like the other nested fields, the existing InGameStatsTestimony is handed to its
				// Read overload so repeated occurrences merge into one object.
				InGameStatsTestimony oldValue = instanceToPopulate.InGameStatsTestimony;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				InGameStatsTestimony temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				if (((object)temporaryValue) != null) {
					instanceToPopulate.InGameStatsTestimony = temporaryValue;
				}
				break;
			}
			// string SequenceId
			case 3: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				string temporaryValue = reader_.ReadString ();
				if (((object)temporaryValue) != null) {
					instanceToPopulate.SequenceId = temporaryValue;
				}
				break;
			}
			// int Duration
			case 4: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				// Scalar fields are assigned directly; the last occurrence in the stream wins.
				int temporaryValue = reader_.ReadInt32 ();
				instanceToPopulate.Duration = temporaryValue;
				break;
			}
			// bool DidQuitGame
			case 5: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				bool temporaryValue = reader_.ReadBoolean ();
				instanceToPopulate.DidQuitGame = temporaryValue;
				break;
			}
			// OutMatchResult OutMatchResultResponse
			case 100: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				OutMatchResult oldValue = instanceToPopulate.OutMatchResultResponse;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				OutMatchResult temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				if (((object)temporaryValue) != null) {
					instanceToPopulate.OutMatchResultResponse = temporaryValue;
				}
				break;
			}
			// GetMatchResultError Error
			case 101: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);

				// Read as an int and cast without validation, so unknown numbers survive as enum
				// values with no named member.
				GetMatchResultError temporaryValue = (GetMatchResultError)reader_.ReadInt32();
				instanceToPopulate.Error = temporaryValue;
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetOfflineMatchResult (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises GetMatchResult; compared with the offline variant, MatchUid takes field 1 and
	/// shifts RoomId, InGameStatsTestimony and SequenceId to 2, 3 and 4, while 100 and 101 keep the
	/// same meaning.
	/// </summary>
	static void Write (GetMatchResult instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(GetMatchResult)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(GetMatchResult), instance.GetType ());
		}
		{
			string value = instance.MatchUid;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
				ProtoBuf.ProtoWriter.WriteString (value, writer_);
			}
		}
		{
			string value = instance.RoomId;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
				ProtoBuf.ProtoWriter.WriteString (value, writer_);
			}
		}
		{
			InGameStatsTestimony value = instance.InGameStatsTestimony;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (3, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
		{
			string value = instance.SequenceId;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (4, ProtoBuf.WireType.String, writer_);
				ProtoBuf.ProtoWriter.WriteString (value, writer_);
			}
		}
		{
			OutMatchResult value = instance.OutMatchResultResponse;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (100, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
		{
			GetMatchResultError value = instance.Error;
			if (value != (default(GetMatchResultError))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (101, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 ((int)value, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a GetMatchResult using the field numbering of the Write overload just above, not
	/// the offline one, so the two messages are not interchangeable on the wire.
	/// </summary>
	static GetMatchResult Read (GetMatchResult instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// string MatchUid
			case 1: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				string temporaryValue = reader_.ReadString ();
				if (((object)temporaryValue) != null) {
					instanceToPopulate.MatchUid = temporaryValue;
				}
				break;
			}
			// string RoomId
			case 2: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				string temporaryValue = reader_.ReadString ();
				if (((object)temporaryValue) != null) {
					instanceToPopulate.RoomId = temporaryValue;
				}
				break;
			}
			// InGameStatsTestimony InGameStatsTestimony
			case 3: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				// Passing the existing object lets the nested reader add to it; a null oldValue
				// makes that reader create a new one.
				InGameStatsTestimony oldValue = instanceToPopulate.InGameStatsTestimony;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				InGameStatsTestimony temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				if (((object)temporaryValue) != null) {
					instanceToPopulate.InGameStatsTestimony = temporaryValue;
				}
				break;
			}
			// string SequenceId
			case 4: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				string temporaryValue = reader_.ReadString ();
				if (((object)temporaryValue) != null) {
					instanceToPopulate.SequenceId = temporaryValue;
				}
				break;
			}
			// OutMatchResult OutMatchResultResponse
			case 100: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				OutMatchResult oldValue = instanceToPopulate.OutMatchResultResponse;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				OutMatchResult temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				if (((object)temporaryValue) != null) {
					instanceToPopulate.OutMatchResultResponse = temporaryValue;
				}
				break;
			}
			// GetMatchResultError Error
			case 101: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);

				GetMatchResultError temporaryValue = (GetMatchResultError)reader_.ReadInt32();
				instanceToPopulate.Error = temporaryValue;
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GetMatchResult (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises GachaDebug as a single nested PBGacha at field 1; a null Gacha gives an empty
	/// message.
	/// </summary>
	static void Write (GachaDebug instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(GachaDebug)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(GachaDebug), instance.GetType ());
		}
		{
			PBGacha value = instance.Gacha;
			if (value != null) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
				ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
				Write (value, writer_);
				ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a GachaDebug, merging any repeated field 1 into the same PBGacha.
	/// </summary>
	static GachaDebug Read (GachaDebug instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// PBGacha Gacha
			case 1: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GachaDebug (), reader_);

				PBGacha oldValue = instanceToPopulate.Gacha;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem (reader_);
				PBGacha temporaryValue = Read (oldValue, reader_);
				ProtoBuf.ProtoReader.EndSubItem (token, reader_);
				if (((object)temporaryValue) != null) {
					instanceToPopulate.Gacha = temporaryValue;
				}
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GachaDebug (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new GachaDebug (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises WatchGachaVideo with two doubles, an int and an error enum at fields 100 to 103.
	/// </summary>
	static void Write (WatchGachaVideo instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(WatchGachaVideo)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(WatchGachaVideo), instance.GetType ());
		}
		{
			double value = instance.LastTimeAdsWatched;
			// The float literal widens to double 0.0, so both 0.0 and -0.0 compare equal and are
			// omitted, while NaN compares unequal and is written.
			if (value != (0.0f)) {
				// Fixed64 always costs eight payload bytes, whatever the double's value.
				ProtoBuf.ProtoWriter.WriteFieldHeader (100, ProtoBuf.WireType.Fixed64, writer_);
				ProtoBuf.ProtoWriter.WriteDouble (value, writer_);
			}
		}
		{
			int value = instance.FreeRollsEarnedByAds;
			if (value != (0)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (101, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 (value, writer_);
			}
		}
		{
			WatchGachaVideoError value = instance.Error;
			if (value != (default(WatchGachaVideoError))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (102, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 ((int)value, writer_);
			}
		}
		{
			double value = instance.NextAdsTimestamp;
			if (value != (0.0f)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (103, ProtoBuf.WireType.Fixed64, writer_);
				ProtoBuf.ProtoWriter.WriteDouble (value, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a WatchGachaVideo from fields 100 to 103; other numbers are skipped.
	/// </summary>
	static WatchGachaVideo Read (WatchGachaVideo instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// double LastTimeAdsWatched
			case 100: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);

				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.LastTimeAdsWatched = temporaryValue;
				break;
			}
			// int FreeRollsEarnedByAds
			case 101: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);

				int temporaryValue = reader_.ReadInt32 ();
				instanceToPopulate.FreeRollsEarnedByAds = temporaryValue;
				break;
			}
			// WatchGachaVideoError Error
			case 102: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);

				WatchGachaVideoError temporaryValue = (WatchGachaVideoError)reader_.ReadInt32();
				instanceToPopulate.Error = temporaryValue;
				break;
			}
			// double NextAdsTimestamp
			case 103: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);

				double temporaryValue = reader_.ReadDouble ();
				instanceToPopulate.NextAdsTimestamp = temporaryValue;
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchGachaVideo (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises WatchPopcornVideo; the WalletUpdate map is written as repeated field 102, one
	/// length-delimited entry per pair, with the key at field 1 and the value at field 2 inside
	/// each entry.
	/// </summary>
	static void Write (WatchPopcornVideo instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(WatchPopcornVideo)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(WatchPopcornVideo), instance.GetType ());
		}
		{
			int value = instance.NumStepsCompleted;
			if (value != (0)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (100, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 (value, writer_);
			}
		}
		{
			bool value = instance.Completed;
			if (value != (false)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (101, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteBoolean (value, writer_);
			}
		}
		{
			Wallet map = instance.WalletUpdate;
			if (map != null) {
				// One entry is written for each pair the map enumerates, in enumeration order; a
				// map with two pairs yields two separate field-102 entries.
				foreach (KeyValuePair<string, PBWalletCurrency> kvp in map) {
					ProtoBuf.ProtoWriter.WriteFieldHeader (102, ProtoBuf.WireType.String, writer_);
					// The entry frame is passed null because the pair itself is not an object the
					// writer tracks; only its contents are written.
					ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (null, writer_);
					{
						string value = kvp.Key;
						// A null or empty key is left out of the entry; the reader then falls back
						// to an empty key, so both come back as "".
						if ((value) != default(string)  && (value != "")) {
							ProtoBuf.ProtoWriter.WriteFieldHeader (1, ProtoBuf.WireType.String, writer_);
							ProtoBuf.ProtoWriter.WriteString (value, writer_);
						}
					}
					{
						PBWalletCurrency value = kvp.Value;
						// A null currency is left out, and the reader's default for the value is
						// null, so the pair round-trips as a key mapped to null.
						if (value != null) {
							ProtoBuf.ProtoWriter.WriteFieldHeader (2, ProtoBuf.WireType.String, writer_);
							ProtoBuf.SubItemToken token_2 = ProtoBuf.ProtoWriter.StartSubItem (value, writer_);
							Write (value, writer_);
							ProtoBuf.ProtoWriter.EndSubItem (token_2, writer_);
						}
					}
					ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
				}
			}
		}
		{
			WatchPopcornVideoError value = instance.Error;
			if (value != (default(WatchPopcornVideoError))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (103, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 ((int)value, writer_);
			}
		}
	}

	/// <summary>
	/// Rebuilds a WatchPopcornVideo, including its map field, which needs a loop of its own.
	/// </summary>
	static WatchPopcornVideo Read (WatchPopcornVideo instanceToPopulate, ProtoBuf.ProtoReader reader_)
	{
		int field;
		while ((field = reader_.ReadFieldHeader ()) > 0) {
			switch (field) {
			// int NumStepsCompleted
			case 100: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);

				int temporaryValue = reader_.ReadInt32 ();
				instanceToPopulate.NumStepsCompleted = temporaryValue;
				break;
			}
			// bool Completed
			case 101: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);

				bool temporaryValue = reader_.ReadBoolean ();
				instanceToPopulate.Completed = temporaryValue;
				break;
			}
			// Wallet WalletUpdate
			case 102: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);

				// Entries are added to the existing WalletUpdate when there is one, so map data
				// merges across reads rather than replacing the map.
				Wallet map = instanceToPopulate.WalletUpdate;
				if (map == null)
					map = new Wallet();
				// The outer loop has already consumed the first field-102 header;
				// TryReadFieldHeader(102) then takes each directly following 102 header, and stops
				// at any other number, leaving it for the outer loop. A later, non-adjacent 102
				// re-enters this case and adds to the same map.
				do {
					// Each entry starts from an empty key and a null value, so an entry missing
					// either field stores those defaults.
					string newKey = "";
					PBWalletCurrency newValue = default(PBWalletCurrency);
					SubItemToken token = ProtoReader.StartSubItem (reader_);
					int mapField;
					// This inner loop stays within the entry's sub-item and ends at its boundary;
					// unknown entry fields are skipped.
					while ((mapField = reader_.ReadFieldHeader ()) > 0) {
						switch (mapField) {
						case 1:
							newKey = reader_.ReadString ();
							break;
						case 2:
							// Normally null here; only a second field 2 inside the same entry
							// passes the first value back in to be merged.
							PBWalletCurrency oldValue = newValue;
							ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem (reader_);
							PBWalletCurrency temporaryValue = Read (oldValue, reader_);
							ProtoBuf.ProtoReader.EndSubItem (token2, reader_);
							newValue = temporaryValue;
							break;
						default:
							reader_.SkipField ();
							break;
						}
					}
					ProtoReader.EndSubItem (token, reader_);
					// Stored through the indexer after the frame is closed; when two entries share
					// a key, for example "gold" then "gold", the later entry is the last one
					// assigned.
					map[newKey] = newValue;
				} while (reader_.TryReadFieldHeader (102));
				if (((object)map) != null) {
					instanceToPopulate.WalletUpdate = map;
				}
				break;
			}
			// WatchPopcornVideoError Error
			case 103: {
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);

				// The error enum is read as an int and cast unchecked, as in the other readers.
				WatchPopcornVideoError temporaryValue = (WatchPopcornVideoError)reader_.ReadInt32();
				instanceToPopulate.Error = temporaryValue;
				break;
			}
			
			default:
				if (instanceToPopulate == null)
					ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);
				reader_.SkipField ();
				break;
			}
		}
		if (instanceToPopulate == null)
			ProtoBuf.ProtoReader.NoteObject (instanceToPopulate = new WatchPopcornVideo (), reader_);
		return instanceToPopulate;
	}
	
	/// <summary>
	/// Serialises StartPopcornEvent: each StepsReward item becomes its own field-100 sub-message,
	/// followed by EndTime at 101 and Error at 102.
	/// </summary>
	static void Write (StartPopcornEvent instance, ProtoBuf.ProtoWriter writer_)
	{
		if (instance.GetType() != typeof(StartPopcornEvent)) {
			TypeModel.ThrowUnexpectedSubtype (typeof(StartPopcornEvent), instance.GetType ());
		}
		{
			List<PBPopcornPrize> value = instance.StepsReward;
			if (value != null) {
				// List order is kept on the wire; an empty list writes nothing, exactly as a null
				// list does, so a reader cannot tell the two apart.
				foreach (PBPopcornPrize valueItem in value) {
					ProtoBuf.ProtoWriter.WriteFieldHeader (100, ProtoBuf.WireType.String, writer_);
					ProtoBuf.SubItemToken token_ = ProtoBuf.ProtoWriter.StartSubItem (valueItem, writer_);
					Write (valueItem, writer_);
					ProtoBuf.ProtoWriter.EndSubItem (token_, writer_);
				}
			}
		}
		{
			double value = instance.EndTime;
			// As with the other doubles, an EndTime of 0.0 or -0.0 is omitted and the reader sees
			// no field 101.
			if (value != (0.0f)) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (101, ProtoBuf.WireType.Fixed64, writer_);
				ProtoBuf.ProtoWriter.WriteDouble (value, writer_);
			}
		}
		{
			StartPopcornEventError value = instance.Error;
			// Error is written only when it differs from the enum's zero value.
			if (value != (default(StartPopcornEventError))) {
				ProtoBuf.ProtoWriter.WriteFieldHeader (102, ProtoBuf.WireType.Variant, writer_);
				ProtoBuf.ProtoWriter.WriteInt32 ((int)value, writer_);
			}
		}
	}
}
