/*
 * Sends protobuf messages over HTTP POST and routes the replies. Send encodes a message through
 * GameMessageParse, remembers it under its msgId and posts it via HttpClient. MessageReceive gets
 * the decoded reply, picks a handler from ActionDispatcher and passes it the remembered request
 * together with the reply data. Failed requests go to the callback set by SetMesageErrorCallBack.
 * The networkState notification is posted with true before each post and with false on each reply.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameProto;

public class GameHttpClient : SingletonManagerBase<GameHttpClient>
{
    public const string NOTIF_STATE = "networkState";

    private HttpClient httpClient;
    //以msgId为主的消息容器
    IDictionary<int, object> requestMessageContainer = new Dictionary<int, object>();

    HttpMessageReceive _errorCallback; //外面设置进来的

    public GameHttpClient()
    {

    }

    public void Init(string url)
    {
        // Must run before Send, which logs and drops messages while httpClient is null.
        httpClient = new HttpClient(url, MessageReceive);
    }

    //设置网络消息错误回调
    public void SetMesageErrorCallBack(HttpMessageReceive errorCallback)
    {
        _errorCallback = errorCallback;
    }

    public void Send<T>(T message, bool doWaiting = false)
    {
        if (httpClient == null)
        {
            Debug.LogError("httpClient is null!");
            return;
        }
        if (message == null)
        {
            Debug.LogError("Send message is null!");
            return;
        }
        // The id is read by reflection from a property named msgId; messages without one are not
        // sent.
        object msgId = SerializerUtil.GetObjectProperty(message, "msgId");
        if (msgId == null)
        {
            Debug.LogError("send: Get MsgId null!");
            return;
        }
        GameMessageParse msgParse = new GameMessageParse();

        int intMsgId = Convert.ToInt32(msgId);

        byte[] datas = msgParse.EncodeMessage<T>(message);
        if (datas == null)
            return;

        
        //记录发送消息
        if (requestMessageContainer.ContainsKey(intMsgId))
        {
            requestMessageContainer[intMsgId] = message;
        }
        else
        {
            requestMessageContainer.Add(intMsgId, message);
        }

        bool isprintlog = true;

        //屏蔽心跳协议
        if (intMsgId == 101)
        {
            isprintlog = false;
        }
    
        if (isprintlog)
            Debug.LogWarning("Send PB " + intMsgId + " :\n\n" +  LitJson.JsonMapper.ToJson(message) + "\n\n");

        //http网络开始
        NotificationCenter.DefaultCenter().PostNotification(NOTIF_STATE, true);


        httpClient.DoPost(datas);
    }

    /// <summary>
    /// 收到消息返回
    /// </summary>
    private void MessageReceive(int state, object responseMsg)
    {
        //http网络结束
        NotificationCenter.DefaultCenter().PostNotification(NOTIF_STATE, false);


        //网络正常返回
        if (state == FrameWorkNotify.HTTP_STATE_FINIFSH)
        {
            BaseMsg baseMsg = responseMsg as BaseMsg;

            var handler = ActionDispatcher.Instance.GetActionHandle(baseMsg.msgId);
            if (handler == null)
            {
                Debug.LogError("Can't get action instance! cmdId === " + baseMsg.msgId);
                return;
            }


            Debug.LogWarning("Receive PB " + baseMsg.msgId + " :\n\n" + LitJson.JsonMapper.ToJson(handler.TransMessage(baseMsg.data)) + "\n\n");

            object requestMessage = null;

            int iMsgId = baseMsg.msgId;
            //错误消息格式特殊处理
            if (baseMsg.msgId == -10001)
            {
                CommonPBResponse errorResp = SerializerUtil.DeserializeClass<CommonPBResponse>(baseMsg.data);
                iMsgId = errorResp.pbID;
            }

            // The absolute value pairs a negative reply id such as -205 with the request stored as
            // 205.
            requestMessageContainer.TryGetValue(Mathf.Abs(iMsgId), out requestMessage);

            handler.MessageReceived(requestMessage, baseMsg.data);

            return;
      

        }
        // Timeout, error and the null-response cases arrive here, each with a null responseMsg
        // from HttpClient.
        Debug.Log("post error state = " + state);

        if (_errorCallback != null)
            _errorCallback(state, responseMsg);

    }

}
