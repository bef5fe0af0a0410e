/*
 * Receives pay-result notifications posted under PAY_NOTIF, keeps the latest one, and clears it on
 * the next frame without acting on it.
 */
using LitJson;
using System;
using UnityEngine;

public class CyberCloudPayResultData{
    public string order_number;
    public int order_state;
    public string order_state_desc;
}
public class CyberCloudPayResult : MonoBehaviour
{
    private CyberCloudPayResultData _curData;
    public static string PAY_NOTIF = "cyber_pay_notif";

    void Awake() {
        NotificationCenter.DefaultCenter().AddObserver(this,PayNotif, PAY_NOTIF);
    }
    void PayNotif(Notification notif)
    {
        // The notification's object must be a CyberCloudPayResultData, or the cast throws.
        _curData = (CyberCloudPayResultData)notif.Object;
    }

	void Start () {
	
	}
	
	void Update () {
		if (_curData != null) {
            _curData = null;

        }
	}
}
