/// <summary>
/// Base for handlers: MessageReceived converts raw data with TransMessage, whose default returns
/// null, and calls HandleMessage with the request and response only for a non-null result.
/// </summary>
public abstract class HandleActionBase
{
    public abstract void HandleMessage(object requestMessage,object responseMessage);
    public virtual object TransMessage(object datas)
    {

        return null;
    }

    public virtual void HandleErrorMessage()
    {

    }

    public int msgID;

    public void MessageReceived(object reqMessage,object datas)
    {

        object resp = TransMessage(datas);
        if (resp == null)
            return;
        HandleMessage(reqMessage,resp);
    }
}
