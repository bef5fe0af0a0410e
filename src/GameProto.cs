using ProtoBuf;

namespace GameProto
{
	/// <summary>
	/// Envelope of every message on the socket and HTTP transports: data holds the serialized
	/// message and msgId names it; a reply carries the negated id of its request.
	/// </summary>
	[ProtoContract]
	public class BaseMsg
	{
		[ProtoMember(1)]
		public int msgId { get; set; }
		[ProtoMember(2)]
		public byte[] data { get; set; }
		[ProtoMember(3)]
		public long uid { get; set; }
	}

	/// <summary>
	/// Body of the error reply -10001; pbID is the id of the request that failed.
	/// </summary>
	[ProtoContract]
	public class CommonPBResponse
	{
		[ProtoMember(1)]
		public int pbID { get; set; }
	}

	[ProtoContract]
	public class HeartMessage
	{
		public int msgId { get { return 101; } }
		[ProtoMember(1)]
		public long uid { get; set; }
	}

	[ProtoContract]
	public class HeartMessageResponse
	{
		public int msgId { get { return -101; } }
		/// <summary>
		/// Server time in Unix milliseconds.
		/// </summary>
		[ProtoMember(1)]
		public long serverTime { get; set; }
	}
}
