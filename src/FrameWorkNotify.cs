/// <summary>
/// Notification names and HTTP state codes. GameHttpClient treats only HTTP_STATE_FINIFSH (0) as a
/// reply to route.
/// </summary>
public class FrameWorkNotify
{
    /// <summary>
    /// 连接服务器
    /// </summary>
    public const string NOTIFY_HANDLE_INIT_GAME_SOCKET = "handle_init_game_socket";
    public const string NOTIFY_INIT_LOADER_OVER = "NOTIFY_INIT_LOADER_OVER";
    public const string NOTIFY_RECONNECT = "NOTIFY_RECONNECT";

    /// <summary>
    /// 消息成功返回
    /// </summary>
    public const int HTTP_STATE_FINIFSH = 0;
    /// <summary>
    /// 服务器错误500
    /// </summary>
    public const int HTTP_STATE_500 = 1;
    /// <summary>
    /// 网络连接超时
    /// </summary>
    public const int HTTP_STATE_TIME_OUT = 2;
    /// <summary>
    /// 请求出错
    /// </summary>
    public const int HTTP_STATE_ERROR = 3;

    public FrameWorkNotify()
    {
    }
}
