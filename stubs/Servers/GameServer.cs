// Stand-in for the game server behind GameSocketClient (TCP frames: a 4-byte big-endian length, then a protobuf BaseMsg) and GameHttpClient (one frame per POST): answers the heartbeat.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Servers
{
	public static class GameServer
	{
		public const string Ip = "127.0.0.1";
		public const int MSG_HEART = 101;
		public const int MSG_ERROR = -10001;

		static readonly object gate = new object();
		static TcpListener listener;

		public static int Port { get; private set; }

		// Starts once, on the given port or else a free one; returns the port.
		public static int Start(int port = 0)
		{
			lock (gate)
			{
				if (listener != null) return Port;
				listener = new TcpListener(IPAddress.Loopback, port);
				listener.Start();
				Port = ((IPEndPoint)listener.LocalEndpoint).Port;
				new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
				return Port;
			}
		}

		static void Accept()
		{
			while (true)
			{
				TcpClient client;
				try { client = listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		static void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				try
				{
					byte[] head = new byte[4];
					while (ReadFully(stream, head))
					{
						int length = head[0] << 24 | head[1] << 16 | head[2] << 8 | head[3];
						if (length < 0 || length > 262144) return;
						byte[] body = new byte[length];
						if (!ReadFully(stream, body)) return;
						byte[] reply = Answer(body);
						stream.Write(Frame(reply), 0, reply.Length + 4);
					}
				}
				catch (IOException) { }
			}
		}

		static bool ReadFully(Stream stream, byte[] buffer)
		{
			for (int read = 0, n; read < buffer.Length; read += n)
				if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0) return false;
			return true;
		}

		static byte[] Frame(byte[] body)
		{
			byte[] frame = new byte[body.Length + 4];
			frame[0] = (byte)(body.Length >> 24); frame[1] = (byte)(body.Length >> 16); frame[2] = (byte)(body.Length >> 8); frame[3] = (byte)body.Length;
			body.CopyTo(frame, 4);
			return frame;
		}

		// One frame in the POST body; the reply BaseMsg is the whole response body, without a length.
		internal static byte[] AnswerHttp(Dictionary<string, string> query, byte[] body)
		{
			if (body.Length < 4) return null;
			byte[] msg = new byte[body.Length - 4];
			Array.Copy(body, 4, msg, 0, msg.Length);
			return Answer(msg);
		}

		// BaseMsg {1 msgId, 2 data, 3 uid} in; the heartbeat 101 gets -101 with data {1 server time in Unix ms}, any other id gets the
		// error -10001 with data {1 the failed id}.
		static byte[] Answer(byte[] baseMsg)
		{
			long msgId = 0, uid = 0;
			int pos = 0;
			while (pos < baseMsg.Length)
			{
				ulong tag = ReadVarint(baseMsg, ref pos);
				switch ((int)(tag & 7))
				{
					case 0:
						long v = (long)ReadVarint(baseMsg, ref pos);
						if (tag >> 3 == 1) msgId = (int)v;
						else if (tag >> 3 == 3) uid = v;
						break;
					case 2:
						int length = (int)ReadVarint(baseMsg, ref pos);
						pos += length;
						break;
					case 1: pos += 8; break;
					case 5: pos += 4; break;
					default: throw new IOException("bad wire type");
				}
			}
			MemoryStream data = new MemoryStream();
			bool heart = msgId == MSG_HEART;
			WriteField(data, 1, heart ? (DateTime.UtcNow - new DateTime(1970, 1, 1)).Ticks / TimeSpan.TicksPerMillisecond : msgId);
			MemoryStream reply = new MemoryStream();
			WriteField(reply, 1, heart ? -MSG_HEART : MSG_ERROR);
			WriteVarint(reply, 2 << 3 | 2);
			WriteVarint(reply, (ulong)data.Length);
			data.WriteTo(reply);
			if (uid != 0) WriteField(reply, 3, uid);
			return reply.ToArray();
		}

		static ulong ReadVarint(byte[] buffer, ref int pos)
		{
			ulong value = 0;
			for (int shift = 0; ; shift += 7)
			{
				if (pos >= buffer.Length || shift > 63) throw new IOException("bad varint");
				byte b = buffer[pos++];
				value |= (ulong)(b & 0x7f) << shift;
				if (b < 0x80) return value;
			}
		}

		// A varint field; negative values take ten bytes, as protobuf writes an int32 or int64.
		static void WriteField(Stream s, int field, long value)
		{
			WriteVarint(s, (ulong)(field << 3));
			WriteVarint(s, (ulong)value);
		}

		static void WriteVarint(Stream s, ulong value)
		{
			for (; value >= 0x80; value >>= 7) s.WriteByte((byte)(value | 0x80));
			s.WriteByte((byte)value);
		}
	}
}
