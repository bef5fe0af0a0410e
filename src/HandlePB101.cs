using GameProto;

/// <summary>
/// Reply to the heartbeat 101; keeps the server time that it carries.
/// </summary>
public class HandlePB101 : HandleActionBase
{
	public static long serverTime;

	public override object TransMessage(object datas)
	{
		return SerializerUtil.DeserializeClass<HeartMessageResponse>((byte[])datas);
	}

	public override void HandleMessage(object requestMessage, object responseMessage)
	{
		serverTime = ((HeartMessageResponse)responseMessage).serverTime;
	}
}
