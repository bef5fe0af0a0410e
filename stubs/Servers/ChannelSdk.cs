// Stand-in for the maker's Android SDK behind UnityPlayer.currentActivity.notifySdkUnified (its ad networks and the channel's pay): an ad is always ready and a video always watched; a pay is paid only when the billing stand-in holds it paid; its exit dialog is confirmed at once.
using System.Collections;
using System.Xml.Linq;
using UnityEngine;

namespace Servers
{
	public static class ChannelSdk
	{
		// data is {"handlerName","methodName","methodParam"}; what it answers goes back as the Java side sends it, to the SDK's notify object on a later frame.
		internal static void Notify(string data)
		{
			XElement call = Json.Parse(data);
			string handler = Json.Get(call, "handlerName"), method = Json.Get(call, "methodName");
			XElement param = Json.Parse(Json.Get(call, "methodParam"));
			if (method == "IsPrepare")
				Answer("23002", 1, Json.Obj("handlerName", handler));
			else if (method == "ShowAD" && Json.Get(param, "adType") == "1")
				Answer("23001", 1, Json.Obj("handlerName", handler));
			else if (handler == "ChannelSdk" && method == "pay")
			{
				string payName = Json.Get(param, "payName");
				bool paid = BillingServer.IsPaid(Json.Get(param, "order")) || BillingServer.IsPaid(payName);
				Answer("1002", paid ? 1 : 0, Json.Obj("payName", payName, "desc", paid ? string.Empty : "未支付"));
			}
			else if (handler == "ChannelSdk" && method == "sdkExit")
				Answer("1003", 1, Json.Obj());
		}

		static void Answer(string id, int type, Json.Raw param)
		{
			GameObject target = GameObject.all.Find(go => go.name == "Notify_Sdk");
			if (target == null) return;
			target.GetComponent<MonoBehaviour>().StartCoroutine(Send(target, Json.Obj("id", id, "type", type, "param", param).Text));
		}

		static IEnumerator Send(GameObject target, string json)
		{
			yield return null;
			Physics.Send(target, "Unifiedcallback", json);
		}
	}
}
