/*
 * Sends toast and alert dialog requests to the native SDK through JALSAVIOManager.NotifySdkUnified
 * under the bxGlobal target. AlertDialog keeps one pending delegate, and the reply arrives as
 * notification 22001, which calls that delegate with the reply's type and clears it. Instance is
 * only usable after the component's Awake has run.
 */
using System;
using BestHTTP;
using LitJson;
using UnityEngine;

public class JALSAVIOGlobalManager : MonoBehaviour
{
    private static JALSAVIOGlobalManager _instance;

    private OnJALSAVIODelegate _alertDialogDel = null;

    public static JALSAVIOGlobalManager Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
        JALSAVIOTools.AddObserver(this, NotifyAlertDialog, "22001");
    }

    void NotifyAlertDialog(Notification notify)
    {
        var data = (BXNotifyDataBean)notify.Object;
        // Expects a pending dialog: the delegate set by AlertDialog is called, then cleared so the
        // next dialog can be shown.
        _alertDialogDel(data.type, string.Empty);
        _alertDialogDel = null;
    }

    static void NotifyPhotoSdk(string sdkMethod, string param = "")
    {
        JALSAVIOManager.NotifySdkUnified("bxGlobal", sdkMethod, param);
    }

    /// <summary>
    /// 显示SDK系统提示
    /// </summary>
    /// <param name="showText">提示文字</param>
    public void MakeText(string showText)
    {
        NotifyPhotoSdk("toast", showText);
    }

    /// <summary>
    /// 弹出提示框
    /// </summary>
    /// <param name="del">回调</param> 
    /// <param name="message">提示信息</param>
    /// <param name="continueName">确定按钮的名称</param>
    /// <param name="cancelName">取消按钮的名称</param>
    /// <param name="title">标题</param>
    /// <param name="showAppIcon">是否显示图标</param>
    public void AlertDialog(OnJALSAVIODelegate del, string message, string continueName, string cancelName, string title = "",
        bool showAppIcon = false)
    {
        // While a dialog is pending, a new request is dropped and its delegate is never called.
        if (_alertDialogDel != null)
        {
            return;
        }
        _alertDialogDel = del;
        // The dialog options are sent to the SDK as one JSON string.
        var queryStr = JsonMapper.ToJson(new BXAlertDialogInf()
        {
            message = message,
            continueName = continueName,
            cancelName = cancelName,
            title = title,
            showAppIcon = showAppIcon
        });
        JALSAVIOManager.NotifySdkUnified("bxGlobal", "alertDialog", queryStr);
    }

    class BXAlertDialogInf
    {
        public string message;
        public string continueName;
        public string cancelName;
        public bool showAppIcon;
        public string title;
    }
}
