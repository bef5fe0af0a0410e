/*
 * Defines the event data SocketClient raises for each received frame body. It also defines the
 * encode and decode contract that GameSocketClient uses for its messages.
 */
using System;

#region Socket事件参数
public class SocketMessageReceivedFromServer : EventArgs
{
    public SocketMessageReceivedFromServer(byte[] data, int dataSize)
    {
        this.Message = data;
        this.BytesTransferred = dataSize;
    }

    public byte[] Message { get; private set; }
    /// <summary>
    /// Body size in bytes, as read from the frame header.
    /// </summary>
    public int BytesTransferred { get; set; }
}
#endregion

public abstract class MessageParse
{
    /// <summary>
    /// 序列化
    /// </summary>
    public abstract byte[] EncodeMessage<T>(T message);
    /// <summary>
    /// 反序列化
    /// </summary>
    public abstract object DecodeMessage(byte[] datas);
}
