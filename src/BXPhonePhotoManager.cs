/*
 * Asks the native SDK to take a photo from the gallery or the camera and save it, then reports the
 * outcome to the caller's callback. A save request stores the callback, marks the manager busy and
 * sends a JSON description to the SDK. The SDK answers with the notification "21001", whose
 * handler calls back with 1 on success or 0 otherwise and clears the busy state. Only one request
 * runs at a time, and a second one made while busy is answered with code 66.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class BXPhonePhotoManager : MonoBehaviour
{
    class JALSAVIOGetPhotoTemp
    {
        public OnJALSAVIODelegate callback;
    }

    class NotifySdkPhotoBean
    {
        public string path;     //服务器
        public string name;     //文件名
        public int width;       //宽
        public int height;       //高
    }

   
    // 实例
    private static BXPhonePhotoManager _instance;
    // 临时保存获取照片的数据
    private JALSAVIOGetPhotoTemp _tempPhoto;

    // 数据
    private JALSAVIOState _state = JALSAVIOState.normal;

    // 获取单例
    public static BXPhonePhotoManager Instance { get { return _instance; } }
	
	// Use this for initialization
	void Awake () {
	
		// 初始化实例
        _instance = this;
        // Registering here routes the SDK's replies to NotifyGetPhoto.
        JALSAVIOTools.AddObserver(this, NotifyGetPhoto, "21001");
	}

    //--------------------------------------------------------------private method

    private void NotifyGetPhoto(Notification notify)
    {
        BXNotifyDataBean data = (BXNotifyDataBean)notify.Object;
        Dictionary<string, string> dic = data.param;
        string desc = JALSAVIOTools.GetDicString(dic, "desc");

        // Only type 1 counts as success; any other value, including unknown ones, is reported as
        // failure.
        switch (data.type)
        {
            case 1:
                SuccessCallBack(desc);
                break;
            default:
                ErrorCallBack(desc);
                break;
        }
    }

    private static void NotifyPhotoSdk(string sdkMethod, string param = "")
    {
      
        JALSAVIOManager.NotifySdkUnified("bxPhotoOss", sdkMethod, param);
    }

    private void ErrorCallBack(string desc)
    {
        // 回调连接失败
        _tempPhoto.callback(0, desc);
        _state = JALSAVIOState.normal;
    }

    private void SuccessCallBack(string desc)
    {
        _tempPhoto.callback(1, desc);
        _state = JALSAVIOState.normal;
    }

    //--------------------------------------------------------------public method

    public void SavePhonePhoto(OnJALSAVIODelegate callback, int width, int height, string saveName)
    {
        // 处理中
        if (_state == JALSAVIOState.run)
        {
            // Returns before _tempPhoto is replaced, so the pending request keeps its own
            // callback.
            callback(66, "正在保存");
            return;
        }

        // 临时保存数据
        _tempPhoto = new JALSAVIOGetPhotoTemp();
        _tempPhoto.callback = callback;

        SavePhotoNotifySdk("getPhonePhoto", width, height, saveName);
    }

    public void SaveCameraPhoto(OnJALSAVIODelegate callback, int width, int height, string saveName)
    {
        // 处理中
        if (_state == JALSAVIOState.run)
        {
            callback(66, "正在保存");
            return;
        }

        // 临时保存数据
        _tempPhoto = new JALSAVIOGetPhotoTemp();
        _tempPhoto.callback = callback;

        SavePhotoNotifySdk("getCameraPhoto", width, height, saveName);
    }

    private void SavePhotoNotifySdk(string sdkMethod, int width, int height, string saveName)
    {
        // 组装数据 json 
        string path = Application.persistentDataPath;

		// Example: width 512, height 512 and saveName a.png yield JSON carrying the app's
		// persistent data directory as path, a.png as name, and the two sizes.
		string uri = LitJson.JsonMapper.ToJson(new NotifySdkPhotoBean() { width = width, height = height, path = path, name = saveName });

        // The manager is marked busy before notifying, so a reply delivered during the call still
        // ends in the normal state.
        _state = JALSAVIOState.run;
        NotifyPhotoSdk(sdkMethod, uri);
    }


}
