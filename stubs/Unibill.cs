// Stand-in for the Unibill in-app billing SDK: reads the shop inventory from
// Resources/unibillInventory.json.txt and answers every purchase unpaid (onPurchaseFailed), printing
// what it does with Debug.Log. Only a test's own call to Unibiller.PayNextPurchase lets a purchase complete.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Unibill {

	/// <summary>
	/// Only the initiatePurchase and GetPurchaseCount paths take part in a purchase.
	/// restoreTransactions reports success at once with nothing restored. The real Unibill asks the
	/// platform store instead, and can raise completed events for earlier purchases.
	/// </summary>
	public enum UnibillState {
		SUCCESS,
		CRITICAL_ERROR
	}

	public class PurchasableItem {
		public string Id { get; private set; }
		public string name { get; private set; }

		public PurchasableItem(string id, string name) {
			this.Id = id;
			this.name = name;
		}
	}

	public class PurchaseEvent {
		public PurchasableItem PurchasedItem { get; private set; }
		public string Receipt { get; private set; }

		public PurchaseEvent(PurchasableItem purchasedItem, string receipt) {
			this.PurchasedItem = purchasedItem;
			this.Receipt = receipt;
		}
	}

#pragma warning disable 67 // the download events are never raised: the stand-in has no downloadable content
	public static class Unibiller {
		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		public static event Action<PurchasableItem> onPurchaseCancelled;
		public static event Action<PurchasableItem> onPurchaseFailed;
		public static event Action<PurchasableItem> onPurchaseDeferred;
		public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
		public static event Action<string, int> onDownloadProgressedEvent;
		public static event Action<string, string> onDownloadFailedEvent;
		public static event Action<string, string> onDownloadCompletedEventString;

		private static Dictionary<string, PurchasableItem> items = new Dictionary<string, PurchasableItem>();
		private static Dictionary<string, int> counts = new Dictionary<string, int>();
		private static bool payNext;

		/// <summary>
		/// Reads the inventory, forgets any earlier purchases and the paid flag, and raises onBillerReady.
		/// </summary>
		public static void Initialise() {
			items.Clear();
			counts.Clear();
			payNext = false;
			TextAsset inventory = Resources.Load("unibillInventory.json") as TextAsset;
			if (inventory == null) {
				Debug.LogError("Unibill: no inventory");
				if (onBillerReady != null) onBillerReady(UnibillState.CRITICAL_ERROR);
				return;
			}
			using (JsonDocument json = JsonDocument.Parse(inventory.text)) {
				foreach (JsonElement item in json.RootElement.GetProperty("items").EnumerateArray()) {
					string id = item.GetProperty("id").GetString();
					items[id] = new PurchasableItem(id, item.GetProperty("name").GetString());
				}
			}
			Debug.Log("Unibill: biller ready with " + items.Count + " items");
			if (onBillerReady != null) onBillerReady(UnibillState.SUCCESS);
		}

		/// <summary>
		/// For tests only, called by a test itself (the game never calls it): the next purchase is paid and completes.
		/// </summary>
		public static void PayNextPurchase() {
			payNext = true;
		}

		public static void initiatePurchase(string id) {
			PurchasableItem item;
			if (!items.TryGetValue(id, out item)) {
				item = new PurchasableItem(id, id);
			}
			if (!payNext) {
				Debug.Log("Unibill: purchase of " + id + " not paid");
				if (onPurchaseFailed != null) onPurchaseFailed(item);
				return;
			}
			payNext = false;
			// Counts live only in this dictionary. They are lost on the next Initialise.
			counts[id] = GetPurchaseCount(item) + 1;
			Debug.Log("Unibill: purchase of " + id + " paid");
			if (onPurchaseCompleteEvent != null) onPurchaseCompleteEvent(new PurchaseEvent(item, "stand-in receipt " + Guid.NewGuid()));
		}

		public static int GetPurchaseCount(PurchasableItem item) {
			int count;
			return counts.TryGetValue(item.Id, out count) ? count : 0;
		}

		public static void restoreTransactions() {
			Debug.Log("Unibill: transactions restored (none)");
			if (onTransactionsRestored != null) onTransactionsRestored(true);
		}
	}
#pragma warning restore 67
}

namespace Unibill.Impl {

	public static class Util {
		public static string ReadAllText(string path) {
			return File.ReadAllText(path);
		}
	}
}
