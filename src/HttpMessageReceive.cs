/// <summary>
/// state is a FrameWorkNotify.HTTP_STATE_* value; responseMsg is the reply's BaseMsg when state is
/// HTTP_STATE_FINIFSH, otherwise null.
/// </summary>
public delegate void HttpMessageReceive(int state, object responseMsg);
