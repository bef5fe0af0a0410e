/*
 * Posts raw bytes to one server URL through BestHTTP. It reports the outcome to a single callback
 * as a FrameWorkNotify state code, with a BaseMsg decoded from the body on success and null
 * otherwise.
 */
using UnityEngine;
using System;
using GameProto;
using BestHTTP;

public class HttpClient
{
    private string serverURL;
    private HttpMessageReceive callback;

    public HttpClient(string url, HttpMessageReceive callback)
    {
        this.serverURL = url;
        this.callback = callback;
    }

    public void DoPost(byte[] data)
    {
        // A new request is built per call, so posts run independently and each reply arrives
        // through HttpReceiveCallback.
        BestHTTP.HTTPRequest request = new BestHTTP.HTTPRequest(new Uri(serverURL), HTTPMethods.Post, HttpReceiveCallback);
        request.RawData = data;
        request.Send();
    }

    public void HttpReceiveCallback(HTTPRequest request, HTTPResponse response)
    {
        if (response == null || request == null)
        {
            if (callback != null)
                callback(FrameWorkNotify.HTTP_STATE_500, null);
            return;
        }

        // Request states other than the four listed, such as an abort, reach no callback.
        switch (request.State)
        {
            case HTTPRequestStates.Finished:
                byte[] retBytes = response.Data;

                BaseMsg baseMg = SerializerUtil.DeserializeClass<BaseMsg>(retBytes);

                if (callback != null)
                    callback(FrameWorkNotify.HTTP_STATE_FINIFSH, baseMg);

                return;
            case HTTPRequestStates.ConnectionTimedOut:
            case HTTPRequestStates.TimedOut:
                if (callback != null)
                    callback(FrameWorkNotify.HTTP_STATE_TIME_OUT, null);
                return;
            case HTTPRequestStates.Error:
                if (callback != null)
                    callback(FrameWorkNotify.HTTP_STATE_ERROR, null);
                return;
        }
    }
}
