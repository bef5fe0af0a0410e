/*
 * Manages the game's TCP connection on top of SocketClient. ConnectToServer creates the client
 * once and connects; on success a background thread starts sending heartbeats and a connect
 * notification is posted. Send encodes a message through the given MessageParse, records it under
 * its msgId and writes the bytes. Received frames are decoded on the socket's thread, queued in a
 * SocketEventDispatcher and pumped from Update. There ReceiveMessage pairs each reply with its
 * stored request and hands both to the handler from ActionDispatcher. requestMessageContainer is
 * shared by the heartbeat thread and the main thread, so access to it is locked.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Threading;
using GameProto;

public class GameSocketClient : SingletonManagerBase<GameSocketClient>
{
    public const bool DEBUG_NET_LOG = true;
    public const bool DEBUG_NET_STATUS = false;

    private SocketClient client;
    private SocketEventDispatcher dispatcher;
    //以msgId为主的消息容器
    IDictionary<int, object> requestMessageContainer = new Dictionary<int, object>();
    private MessageParse messagePares;

    private bool isConnected; 

    private const float UPDATE_INCOMING_DATA_TIME = 0.025f;

    public bool loginSuccess;


    //////////
    private int maxQuerySize = 100;
    private int maxReconnectTimes = 3;
    private int sendBytes;
    private float sendBytesTimeout;

    //////////
	private int reconnectTryTimes;
	private float connectTimeout;
	private Thread heartMsgThread;

    //发送列队
	public Queue<byte[]> msgQuery = new Queue<byte[]>();
	//接受消息队列
	private Queue<byte[]> receviedMsgQueue = new Queue<byte[]>();

    public GameSocketClient()
    {
        
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void ConnectToServer(string ip, int port, MessageParse msgParse)
    {      
        // With a null parser, Send and OnReceiveMessageFromServer drop every message, so only a
        // warning is logged here.
        messagePares = msgParse;
        if (messagePares == null)
        {
            Debug.LogWarning("Please init message parse!!!");
        }

        // The client and its event subscriptions are created once and reused by later calls, so
        // handlers are not attached twice.
        if (client == null)
        {
            InitClient(msgParse);
        }

        // CreateConnection can block this thread for up to 5 seconds while it waits for the
        // connect callback.
        client.CreateConnection(ip, port);
    }

    void OnDestroy()
    {
		if (heartMsgThread != null) 
        {
			// The heartbeat thread is stopped first so it does not keep sending through a client
			// that is being disconnected.
			heartMsgThread.Abort ();
			heartMsgThread = null;
		}

        if (client != null)
            client.DisConnect();
    }

    void OnApplicationQuit()
    {
		if (heartMsgThread != null) 
        {
			heartMsgThread.Abort ();
			heartMsgThread = null;
		}

		if (client != null)
        {
            client.DisConnect();
        }
    }
    //断线
    private void ReconnectError()
    {
       
    }

    /// <summary>
    /// 客户端初始化
    /// </summary>
    public void InitClient(MessageParse msgParse)
    {
        // SocketEventDispatcher is given ReceiveMessage as its callback; Update calls IncomingData
        // on it every frame.
        dispatcher = new SocketEventDispatcher(ReceiveMessage);
        client = new SocketClient();
        SocketClient.EnableLogging(true);
        // SocketMessageReceivedFromServer and CloseHandler are raised from asynchronous receive
        // callbacks, off Unity's main thread.
        client.SocketMessageReceivedFromServer += OnReceiveMessageFromServer;
        client.CreateConnectCompleted += OnCreateConnectionComplete;
        client.CloseHandler += CloseHandler;
        client.ConnectError += ConnectError;

	}


    /// <summary>
    /// 收到消息返回
    /// </summary>
    private void ReceiveMessage(object responseMsg)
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

        // Locked because the heartbeat thread writes this dictionary in Send.
        lock (requestMessageContainer)
        {
            requestMessageContainer.TryGetValue(Mathf.Abs(iMsgId), out requestMessage);
        }

        handler.MessageReceived(requestMessage,baseMsg.data);

    }

    /// <summary>
    /// 普通socket发送消息
    /// </summary>
    public void Send<T>(T message, bool doWaiting = false)
   {
        if(client == null || messagePares == null)
            return;

        if (message == null)
        {
            SocketClient.DebugLog("Send message is null!");
            return;
        }
        object msgId = SerializerUtil.GetObjectProperty(message, "msgId");
        if (msgId == null)
        {
            return;
        }
        int intMsgId = Convert.ToInt32(msgId);



        byte[] datas = messagePares.EncodeMessage<T>(message);
        if (datas == null)
            return;

        //记录发送消息
        lock (requestMessageContainer)
        {
            if (requestMessageContainer.ContainsKey(intMsgId))
            {
                requestMessageContainer[intMsgId] = message;
            }
            else
            {
                requestMessageContainer.Add(intMsgId, message);
            }
        }

        bool isprintlog = true;

        //屏蔽心跳协议
        if (intMsgId == 101)
        {
            isprintlog = false;
        }

        if (isprintlog)
            Debug.LogWarning("Send PB " + intMsgId + " :\n\n" +  LitJson.JsonMapper.ToJson(message) + "\n\n");

        client.SendMessageToServer(datas);
    }



    #region 连接服务器

    //创建连接完成回调
    private void OnCreateConnectionComplete(object sender, CreateConnectionAsyncArgs e)
    {
        Debug.Log("Socket连接成功!");

        // Heartbeats start as soon as the socket is connected, before the success notification is
        // posted.
        StartSendHeartMsg();

        isConnected = true;

        //连接服务器成功通知
        NotificationCenter.DefaultCenter().PostNotification(FrameWorkNotify.NOTIFY_HANDLE_INIT_GAME_SOCKET, SocketStatus.SOCKET_STATUS_CONNECT_SUCCESS);
    }
    #endregion

    //收到服务器返回的消息
    public void OnReceiveMessageFromServer(object sender, SocketMessageReceivedFromServer e)
    {
        if(messagePares == null)
            return;

        PackageData package;
        package = new PackageData();
        package.message = messagePares.DecodeMessage(e.Message);
        dispatcher.AddPackageData(package);
    }

    //服务器断开连接
    private void CloseHandler(object sender, EventArgs e)
    {
        // A remote close only clears isConnected and posts nothing.
        isConnected = false;
    }

    //连接服务器出错
    private void ConnectError(object sender, EventArgs e)
    {
        Debug.LogError("Socket连接失败!");
		if (heartMsgThread != null)
			heartMsgThread.Abort();

		// Failure is reported through the NOTIFY_RECONNECT notification with
		// SOCKET_STATUS_CONNECT_FAIL; nothing reconnects inside this class.
		ReconnectAndRestartHeart ();
    }

    //socket重连
    private void ReconnectAndRestartHeart()
    {
        //断线重连
        NotificationCenter.DefaultCenter().PostNotification(FrameWorkNotify.NOTIFY_RECONNECT,
                                                                                         SocketStatus.SOCKET_STATUS_CONNECT_FAIL);
    }

    void Update()
    {

        // Pumps queued packages each frame; dispatcher stays null until InitClient runs.
        if (dispatcher != null)
            dispatcher.IncomingData();
    }

	public void StartSendHeartMsg()
	{
		// Aborting any earlier thread keeps a single heartbeat loop running after repeated
		// connects.
		if (heartMsgThread != null)
			heartMsgThread.Abort();
		heartMsgThread = new Thread(OnUpdateSendHeartMsg);
		heartMsgThread.Start();
	}

	private	void OnUpdateSendHeartMsg()
	{
		// The loop never ends by itself. It sends heartbeat 101 about once a second until the
		// thread is aborted in StartSendHeartMsg, ConnectError, OnDestroy or OnApplicationQuit.
		while (true) 
        {
			Thread.Sleep(1000);//1s发送一次心跳
			CmdSender.SendHeartMessagePB101();

		}
	}
}
