// Stand-in for the maker's billing (the order servers behind JALSAVIOPayManager and PayManager): a purchase is unpaid unless a test's own SetPaid made it paid.
using System.Collections.Generic;

namespace Servers
{
	public static class BillingServer
	{
		static readonly HashSet<string> paid = new HashSet<string>();
		static int lastOrder;

		// Marks an item (payName) or an order number paid. Only tests call this.
		public static void SetPaid(string itemOrOrder)
		{
			lock (paid) paid.Add(itemOrOrder);
		}

		internal static bool IsPaid(string itemOrOrder)
		{
			lock (paid) return paid.Contains(itemOrOrder);
		}

		// Query gameId, channelId, imei, method, itemId, price, itemTime[, orderParam]; answers {"gd_order_no","return_code","return_message"}:
		// code "0" and a new order for a paid item, else code "1", unpaid.
		internal static byte[] Order(Dictionary<string, string> query, byte[] body)
		{
			string item;
			if (!query.TryGetValue("itemId", out item) || item.Length == 0)
				return Json.Bytes(Json.Obj("gd_order_no", string.Empty, "return_code", "1", "return_message", "缺少商品"));
			lock (paid)
			{
				if (!paid.Contains(item))
					return Json.Bytes(Json.Obj("gd_order_no", string.Empty, "return_code", "1", "return_message", "未支付"));
				string order = "GD" + (++lastOrder).ToString("D8");
				paid.Add(order);
				return Json.Bytes(Json.Obj("gd_order_no", order, "return_code", "0", "return_message", "下单成功"));
			}
		}

		// content is Base64 of an order number; answers {"result":"1","order"} for a paid order, else 404 with no body, which the client reads as unpaid.
		internal static byte[] Query(Dictionary<string, string> query, byte[] body)
		{
			string content;
			string order = query.TryGetValue("content", out content) ? Json.FromBase64(content) : null;
			lock (paid)
			{
				if (order == null || !paid.Contains(order)) return null;
			}
			return Json.Bytes(Json.Obj("result", "1", "order", order));
		}
	}
}
