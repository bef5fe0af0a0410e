public partial class CmdSender
{
    public CmdSender()
    {

    }
    /// <summary>
    /// Every command goes through the shared GameSocketClient, which encodes it, records it by
    /// msgId and writes it to the socket.
    /// </summary>
    private static void SendPBMessage<T>(T message, bool doWaiting = false)
    {
        var gameSocket = GameSocketClient.GetInstance();
        gameSocket.Send(message, doWaiting);
    }

    /// <summary>
    /// Heartbeat, message 101.
    /// </summary>
    public static void SendHeartMessagePB101()
    {
        SendPBMessage(new GameProto.HeartMessage());
    }
}
