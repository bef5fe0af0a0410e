/*
 * Owns a single TCP socket to the game server. CreateConnection starts an asynchronous connect and
 * waits up to five seconds for connectCallback, which then starts a receive loop and raises
 * CreateConnectCompleted. Each received chunk is appended to a 262144-byte buffer. VerifyData cuts
 * out every complete frame, a 4-byte length header plus body, and raises
 * SocketMessageReceivedFromServer with the body. Sends go out with BeginSend, and failures surface
 * as ConnectError or CloseHandler events.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using UnityEngine;
using System.Collections;

public class SocketClient
{
    #region Events
    public event EventHandler<SocketMessageReceivedFromServer> SocketMessageReceivedFromServer;
    public event EventHandler<CreateConnectionAsyncArgs> CreateConnectCompleted;
    public event EventHandler CloseHandler;
    public event EventHandler ConnectError;
	public event EventHandler ReconnectHandle;
    #endregion
    /// <summary>
    /// Each BeginReceive fills at most these 1024 bytes before they are copied into _buffer.
    /// </summary>
    private byte[] mReceiveData;
    private const int bufferSize = 10240;
    //消息的头部信息长度  
    private const int HEAD_SIZE = 4;
    //消息的包体  
    private byte[] _buffer = new byte[262144];
    //当前包体缓存数据长度值  
    private int _bufferSize;
    //当前包要获取的长度，其中包括 包体头+包体体   
    private int _messageLength;
    //第一条记录表示  
    private int _firshReceive;
    private Queue<byte[]> sendCache;
    private bool isSending;
    private Socket socket;


	public SocketClient() {
		mReceiveData = new byte[1024];
		sendCache = new Queue<byte[]>();
		isSending = false;
	}
    // ManualResetEvent instances signal completion.
    private ManualResetEvent timeoutObject;
    private long preReciveTime;
    /// <summary>
    /// Milliseconds that CreateConnection waits for the connect callback.
    /// </summary>
    private int connectRequestTimeOut = 5000;
    /// <summary>
    /// Static, so EnableLogging affects every SocketClient.
    /// </summary>
    private static bool _enableLog = true;
    /// <summary>
    /// Creates the connection.
    /// </summary>
    /// <param name="ip">ip</param>
    /// <param name="port">port</param>
    public void CreateConnection(string ip, int port)
    {
        // An already connected socket is kept and no event is raised.
        if ((socket != null) && socket.Connected)
        {
            return;
        }

        try
        {
            //初始化通信通道  
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.KeepAlive, true);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.SendTimeout, 5000);
            socket.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, false);
            socket.NoDelay = true;
            //创建异步操作  
            SocketAsyncEventArgs connectArgs = new SocketAsyncEventArgs();
            //设置连接节点  
            connectArgs.RemoteEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);
            //设置连接完成后调用的方法  
            connectArgs.Completed += new EventHandler<SocketAsyncEventArgs>(connectCallback);
            //设置客户端用户的信息  
            connectArgs.UserToken = socket;
            // A fresh event per attempt, set by connectCallback whether the connect succeeds or
            // fails.
            this.timeoutObject = new ManualResetEvent(false);
         
            //异步调用（非阻塞）  
            bool willRaiseEvent = socket.ConnectAsync(connectArgs);
            // False means the connect finished synchronously and Completed will not fire, so the
            // callback is run directly.
            if (!willRaiseEvent)
            {
                connectCallback(socket, connectArgs);
            }
         
            // If connectCallback has not signalled within 5000 ms, ConnectError is raised from
            // this thread, which is blocked meanwhile.
            if (!timeoutObject.WaitOne(connectRequestTimeOut, false))
            {
                Debug.LogError("Socket连接已超时...");
                if (ConnectError != null)
                {
                    ConnectError(this, new EventArgs());
                }
            }
          
        }
        catch (Exception ex)
        {
            // Setup failures, such as IPAddress.Parse rejecting a host name, are logged and
            // reported as ConnectError.
            Debug.Log(ex.ToString());

            if (ConnectError != null)
            {
                ConnectError(this, new EventArgs());
			}
        }
    }

    private void connectCallback(object src, SocketAsyncEventArgs result)
    {
        // Signalling first ends the wait in CreateConnection for every outcome, including
        // failures.
        timeoutObject.Set();

        // Success starts receiving; 10060, the Winsock connection-timed-out code, returns without
        // raising anything; any other error raises ConnectError.
        if (result.SocketError != SocketError.Success && (int)result.SocketError != 10060)
        {
            if (ConnectError != null)
            {
                ConnectError(this, new EventArgs());
            }

            return;
        }

        if ((int)result.SocketError == 10060)
        {
            return;//机器人专用,服务器非阻塞
        }

        if (result.SocketError == SocketError.Success)
        {
            Socket s = (Socket)src;
            s.Blocking = false;
            //通过客户端连接完服务器后指明该对象的异步操作时所执行的方法  
            s.BeginReceive(mReceiveData, 0, mReceiveData.Length, SocketFlags.None, new AsyncCallback(ReceiveCallback), s);

            if (CreateConnectCompleted != null)
            {
                CreateConnectCompleted(this, new CreateConnectionAsyncArgs(true));
            }
        }
        else
        {
            Debug.LogError("未知的socket连接错误...");
        }
    }

    #region 断开连接
    /// <summary>
    /// Only a connected socket is shut down; setting it to null makes a later SendMessageToServer
    /// raise ReconnectHandle.
    /// </summary>
    public void DisConnect()
    {
        if (socket != null && socket.Connected == true)
        {
            try
            {
                socket.Shutdown(SocketShutdown.Both);
                socket.Close();
                socket = null;
            }
            catch
            {
                socket = null;
            }
        }
    }
    #endregion
    //__________________________________________________________________________
    //接收消息回调
    private void ReceiveCallback(IAsyncResult iar)
    {
        try
        {
            Socket client = iar.AsyncState as Socket;
            System.Net.Sockets.SocketError sockErr;

            // A size of 0 means the server closed the connection.
            int size = client.EndReceive(iar, out sockErr);

            if (sockErr != SocketError.Success || size == 0)
            {
                if (CloseHandler != null)
                {
                    CloseHandler(this, new EventArgs());
                }
                return;
            }

            AddBuffer(mReceiveData, size);

			// Processing before rearming keeps chunks appended in arrival order, since only one
			// receive is outstanding at a time.
			VerifyData ();
			client.BeginReceive (mReceiveData, 0, mReceiveData.Length, SocketFlags.None, new AsyncCallback (ReceiveCallback), client);
        }
        catch (SocketException ex)
        {
            //socketError
            DebugLogError(ex.Message);
            if (CloseHandler != null)
            {
                CloseHandler(this, new EventArgs());
            }
        }
        catch (InvalidDataException ex)
        {
            // Oversized chunks or frame lengths end up here; the receive loop is not rearmed, so
            // the connection stops reading.
            DebugLogError(ex.Message);
            if (CloseHandler != null)
            {
                CloseHandler(this, new EventArgs());
            }
        }
    }

    /// <summary>
    /// 添加到socket缓存区
    /// </summary>
    /// <param name="b">B.</param>
    /// <param name="size">Size.</param>
    private void AddBuffer(byte[] b, int size)
    {
        // Rejects data that would not fit: with 262000 bytes buffered, a 1024-byte chunk exceeds
        // the 144 bytes left and throws.
        if (size < 0 || size > b.Length || size > _buffer.Length - _bufferSize)
        {
            throw new InvalidDataException("socket buffer overflow: " + size);
        }
        Array.Copy(b, 0, _buffer, _bufferSize, size);
        _bufferSize += size;
    }

    /// <summary>
    /// 获取一个完整的包体
    /// </summary>
    private void VerifyData()
    {
        //如果要取包体，确保包体的头已获取到，头中包括包的长度  
        if (_bufferSize >= 4)
        {
            //读取包体头  
            ParseHead(_buffer);
            //如果当前socket里缓存的数据大于等于记录的包头里的包长度，则证明可以获取一个完整的包体  
            if (_bufferSize >= _messageLength)//包头4字节
            {
                //取出一个完整的包后，将这个包记录，并把缓存里对应大小的byte清空 
                byte[] datas = RemoveMessgaeBuffer(_messageLength);
                // _messageLength counts the header, so a 20-byte body gives 24; those 24 bytes are
                // removed and ParseData reads the length from them again.
                ParseData(datas);
                // Recursing handles several frames in one chunk; a partial frame stays buffered
                // until more bytes arrive.
                VerifyData();
            }
        }
    }


    /// <summary>
    /// 将转化为真实数据
    /// </summary>
    /// <param name="b"></param>
    private void ParseData(byte[] b)
    {
        StreamClass reader = new StreamClass(b);
        int length = reader.readInt();
        // Returns the body alone, without the 4-byte header, which is the form
        // GameMessageParse.DecodeMessage expects.
        byte[] data = reader.readBytes(length);

        // Raised on the receive thread, once per frame.
        if (SocketMessageReceivedFromServer != null && data != null)
        {
            SocketMessageReceivedFromServer(this, new SocketMessageReceivedFromServer(data, length));
        }
    }

    /// <summary>
    /// 获取规定长度的byte
    /// </summary>
    /// <param name="length"></param>
    private byte[] RemoveMessgaeBuffer(int length)
    {
        //分两段，一段是截取到的正确数据
        byte[] messageBuffer = new byte[length];
        // Whatever follows the frame, such as the start of the next one, goes into tempBuffer.
        byte[] tempBuffer = new byte[_bufferSize - length];
        for (int i = 0; i < _bufferSize; i++)
        {
            if (i < length)
            {
                messageBuffer[i] = _buffer[i];
            }
            else
            {
                tempBuffer[i - length] = _buffer[i];
            }
        }

        // ClearBuffer also resets the header state, and AddBuffer puts the remainder at offset 0:
        // with 30 bytes buffered and a 24-byte frame, 6 bytes remain at the front.
        ClearBuffer();
        AddBuffer(tempBuffer, tempBuffer.Length);
        return messageBuffer;
    }


    /// <summary>
    /// 把消息头的数据也就是消息体长度提取出来  
    /// </summary>
    private void ParseHead(byte[] buffer)
    {
        // _firshReceive makes the header be read once per frame, so _messageLength stays fixed
        // while a frame arrives in several chunks.
        if (_bufferSize >= HEAD_SIZE && _firshReceive == 0)
        {
            StreamClass reader = new StreamClass(buffer);
            int bodyLength = reader.readInt();
            // The limit keeps a whole frame, header included, within the 262144-byte buffer: at
            // most 262140 body bytes.
            if (bodyLength < 0 || bodyLength > _buffer.Length - HEAD_SIZE)
            {
                throw new InvalidDataException("invalid message length: " + bodyLength);
            }
            _messageLength = bodyLength + HEAD_SIZE;
            _firshReceive = 1;
        }
    }

    /// <summary>
    /// 清除接收缓存
    /// </summary>
    private void ClearBuffer()
    {
        _firshReceive = 0;
        _messageLength = 0;
        _bufferSize = 0;
    }

    /// <summary>
    /// 向服务端发送消息
    /// </summary>
    /// <param name="data">Data.</param>
    public void SendMessageToServer(byte[] data)
    {
        try
        {
            // A null socket raises only ReconnectHandle, which GameSocketClient does not subscribe
            // to; a socket that is not connected raises both ReconnectHandle and ConnectError.
            if (socket == null)
            {
				if (ReconnectHandle != null)
				{
					ReconnectHandle(this, new EventArgs());
				}

                DebugLogError("connection null!!!!");

                return;
            }

            if (!socket.Connected)
            {
				if (ReconnectHandle != null)
				{
					ReconnectHandle(this, new EventArgs());
				}

                DebugLogError("connection close!!!!");
                if (ConnectError != null)
                {
                    ConnectError(this, new EventArgs());
                }
                return;
            }

            MemoryStream ms = new MemoryStream();
            ms.Write(data, 0, data.Length);
            // BeginSend writes this copy, which is also passed as the callback state.
            byte[] writeData = ms.ToArray();
            ms.Close();
            // BeginSend returns at once; errors are reported from SendMessageToServerComplete.
            socket.BeginSend(writeData, 0, writeData.Length, SocketFlags.None, new AsyncCallback(SendMessageToServerComplete), writeData);
        }
        catch (Exception ex)
        {
            if (ConnectError != null)
            {
                ConnectError(this, new EventArgs());
            }
            DebugLogError(ex.ToString());
        }
    }

    /// <summary>
    /// 消息发送完成回调
    /// </summary>
    private void SendMessageToServerComplete(IAsyncResult iar)
    {
        byte[] data = iar.AsyncState as byte[];
        SocketError err;
        try
        {
            // An exception here returns without raising any event; only a reported SocketError
            // raises ConnectError.
            socket.EndSend(iar, out err);
        }
        catch (Exception)
        {
            return;
        }

        if (err != SocketError.Success)
        {
            if (ConnectError != null)
            {
                ConnectError(this, new EventArgs());
            }
            return;
        }
    }

    //日志
    public static void EnableLogging(bool enableLog)
    {
        // GameSocketClient turns logging on in InitClient.
        _enableLog = enableLog;
    }

    //打印消息
    public static void DebugLog(string msg)
    {
        if (_enableLog)
        {
            Debug.Log(msg);
        }
    }

    //打印错误消息
    public static void DebugLogError(string msg)
    {
        if (_enableLog)
        {
            Debug.LogError(msg);
        }
    }
}
