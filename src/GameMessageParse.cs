/*
 * Converts between message objects and the bytes on the wire. EncodeMessage wraps a message in a
 * BaseMsg carrying its msgId, an optional uid and the serialized message body. It then prefixes
 * the serialized BaseMsg with its length. DecodeMessage reads a BaseMsg from a body whose length
 * prefix has already been stripped.
 */
using System;
using GameProto;

/// <summary>
/// socket底层解析
/// </summary>
public class GameMessageParse : MessageParse    
{
    public GameMessageParse()
    {

    }
    public override object DecodeMessage(byte[] datas)
    {
        BaseMsg baseMsg = SerializerUtil.DeserializeClass<BaseMsg>(datas);
        return baseMsg;
    }

    /// <summary>
    /// pb序列化
    /// </summary>
    public override byte[] EncodeMessage<T>(T message)
    {
        if (message == null)
        {
            SocketClient.DebugLog("Send message is null!");
            return null;
        }

        object msgId = SerializerUtil.GetObjectProperty(message, "msgId");
        if (msgId == null)
        {
            return null;
        }

        GameProto.BaseMsg baseMsg = new GameProto.BaseMsg();
        baseMsg.msgId = Convert.ToInt32(msgId);
        baseMsg.data = SerializerUtil.SerializeClass(message);

        // uid is copied only when the message has such a property.
        object uid = SerializerUtil.GetObjectProperty(message, "uid");
        if (uid != null)
        {
            baseMsg.uid = Convert.ToInt64(uid);
        }

        //序列化
        byte[] datasbs = SerializerUtil.SerializeClass(baseMsg);
        if (datasbs == null || datasbs.Length <= 0)
        {
           return null;
        }

        // SocketClient reads this prefix back with StreamClass.readInt: a 30-byte BaseMsg is sent
        // as the prefix followed by those 30 bytes.
        byte[] lengthBytes = StreamClass.getBytes(datasbs.Length);
     
        byte[] actualDatas = new byte[lengthBytes.Length + datasbs.Length];

        lengthBytes.CopyTo(actualDatas, 0);
        datasbs.CopyTo(actualDatas, lengthBytes.Length);

        return actualDatas;
    }
}
