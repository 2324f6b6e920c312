// Stand-in for Photon's wire protocol (Photon .NET client library, not on NuGet): the framed format the
// client stand-in and the relay share. A frame is a little-endian int32 length, then kind, code, return
// code, debug message and the byte-keyed parameters; each value carries a one-byte type tag.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace ExitGames.Client.Photon
{
    internal sealed class Message
    {
        public const byte Request = 0, Response = 1, Event = 2, Ping = 3, Pong = 4, Status = 5;

        public byte Kind;
        public byte Code;
        public short ReturnCode;
        public string DebugMessage;
        public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();
    }

    internal static class Wire
    {
        public static void Write(Stream stream, Message message)
        {
            byte[] frame = Frame(message);
            stream.Write(frame, 0, frame.Length);
        }

        /// <summary>The whole frame; throws for a value type the format does not carry.</summary>
        public static byte[] Frame(Message message)
        {
            var body = new MemoryStream();
            var w = new BinaryWriter(body);
            w.Write(0);
            w.Write(message.Kind);
            w.Write(message.Code);
            w.Write(message.ReturnCode);
            WriteValue(w, message.DebugMessage);
            w.Write((byte)message.Parameters.Count);
            foreach (KeyValuePair<byte, object> p in message.Parameters)
            {
                w.Write(p.Key);
                WriteValue(w, p.Value);
            }
            w.Seek(0, SeekOrigin.Begin);
            w.Write((int)body.Length - 4);
            return body.ToArray();
        }

        public static Message Read(Stream stream)
        {
            var head = new byte[4];
            stream.ReadExactly(head);
            var body = new byte[BitConverter.ToInt32(head, 0)];
            stream.ReadExactly(body);
            var r = new BinaryReader(new MemoryStream(body));
            var message = new Message { Kind = r.ReadByte(), Code = r.ReadByte(), ReturnCode = r.ReadInt16(), DebugMessage = (string)ReadValue(r) };
            for (int count = r.ReadByte(); count > 0; count--)
            {
                byte key = r.ReadByte();
                message.Parameters[key] = ReadValue(r);
            }
            return message;
        }

        private static void WriteValue(BinaryWriter w, object value)
        {
            switch (value)
            {
                case null: w.Write((byte)0); break;
                case byte v: w.Write((byte)1); w.Write(v); break;
                case bool v: w.Write((byte)2); w.Write(v); break;
                case short v: w.Write((byte)3); w.Write(v); break;
                case int v: w.Write((byte)4); w.Write(v); break;
                case long v: w.Write((byte)5); w.Write(v); break;
                case float v: w.Write((byte)6); w.Write(v); break;
                case double v: w.Write((byte)7); w.Write(v); break;
                case string v: w.Write((byte)8); w.Write(v); break;
                case byte[] v: w.Write((byte)9); w.Write(v.Length); w.Write(v); break;
                case int[] v: w.Write((byte)10); WriteItems(w, v); break;
                case string[] v: w.Write((byte)11); WriteItems(w, v); break;
                case object[] v: w.Write((byte)12); WriteItems(w, v); break;
                case IDictionary v:
                    w.Write((byte)13);
                    w.Write(v.Count);
                    foreach (DictionaryEntry e in v)
                    {
                        WriteValue(w, e.Key);
                        WriteValue(w, e.Value);
                    }
                    break;
                default: throw new NotSupportedException("Photon stand-in cannot send a " + value.GetType());
            }
        }

        private static void WriteItems(BinaryWriter w, Array items)
        {
            w.Write(items.Length);
            foreach (object item in items)
            {
                WriteValue(w, item);
            }
        }

        private static object ReadValue(BinaryReader r)
        {
            switch (r.ReadByte())
            {
                case 0: return null;
                case 1: return r.ReadByte();
                case 2: return r.ReadBoolean();
                case 3: return r.ReadInt16();
                case 4: return r.ReadInt32();
                case 5: return r.ReadInt64();
                case 6: return r.ReadSingle();
                case 7: return r.ReadDouble();
                case 8: return r.ReadString();
                case 9: return r.ReadBytes(r.ReadInt32());
                case 10: return ReadItems<int>(r);
                case 11: return ReadItems<string>(r);
                case 12: return ReadItems<object>(r);
                case 13:
                    var table = new Hashtable();
                    for (int count = r.ReadInt32(); count > 0; count--)
                    {
                        object key = ReadValue(r);
                        table[key] = ReadValue(r);
                    }
                    return table;
                default: throw new InvalidDataException("Unknown value tag");
            }
        }

        private static T[] ReadItems<T>(BinaryReader r)
        {
            var items = new T[r.ReadInt32()];
            for (int i = 0; i < items.Length; i++)
            {
                items[i] = (T)ReadValue(r);
            }
            return items;
        }
    }
}
