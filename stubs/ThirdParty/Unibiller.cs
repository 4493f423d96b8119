// Stand-in for Unibill's Unibiller (store billing): a plain stand-in for the phone's store. By
// default the store is unpaid: it gives no prices and every purchase fails. A test can make the
// store sell an item (SellForTests) or mark an item already owned (OwnForTests). Purchases and
// restores answer after 1 second of game time, through Engine.Later. Every step prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Unibiller {
    public static event Action<string> onPurchaseComplete;
    public static event Action<string> onPurchaseFailed;
    public static event Action<bool> onTransactionsRestored;

    static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
    static readonly List<string> owned = new List<string>();

    [System.Runtime.CompilerServices.ModuleInitializer]
    internal static void Hook() {
        Engine.OnReset += ResetState;
    }

    static void ResetState() {
        prices.Clear();
        owned.Clear();
        onPurchaseComplete = null;
        onPurchaseFailed = null;
        onTransactionsRestored = null;
    }

    public static void Initialise() {
        Engine.Print("STORE: Unibill initialised");
    }

    // "" when the store gives no price for the item.
    public static string GetLocalizedPrice(string itemId) {
        string price;
        return itemId != null && prices.TryGetValue(itemId, out price) ? price : "";
    }

    public static void initiatePurchase(string itemId) {
        Engine.Print("STORE: purchase of " + itemId + " started");
        Engine.Later(1f, () => AnswerPurchase(itemId));
    }

    static void AnswerPurchase(string itemId) {
        if (itemId != null && prices.ContainsKey(itemId)) {
            if (!owned.Contains(itemId)) {
                owned.Add(itemId);
            }
            Engine.Print("STORE: purchase of " + itemId + " completed for " + prices[itemId]);
            Action<string> handler = onPurchaseComplete;
            if (handler != null) {
                handler(itemId);
            }
        } else {
            Engine.Print("STORE: purchase of " + itemId + " failed");
            Action<string> handler = onPurchaseFailed;
            if (handler != null) {
                handler(itemId);
            }
        }
    }

    public static void restoreTransactions() {
        Engine.Print("STORE: restoring purchases");
        Engine.Later(1f, AnswerRestore);
    }

    static void AnswerRestore() {
        foreach (string itemId in owned.ToArray()) {
            Engine.Print("STORE: restored " + itemId);
            Action<string> handler = onPurchaseComplete;
            if (handler != null) {
                handler(itemId);
            }
        }
        Engine.Print("STORE: purchases restored");
        Action<bool> restored = onTransactionsRestored;
        if (restored != null) {
            restored(true);
        }
    }

    public static void clearTransactions() {
        owned.Clear();
        Engine.Print("STORE: owned items forgotten");
    }

    // Test hook: the store now sells that item at that price.
    public static void SellForTests(string itemId, string price) {
        prices[itemId] = price;
    }

    // Test hook: that item is owned, as if bought before.
    public static void OwnForTests(string itemId) {
        if (!owned.Contains(itemId)) {
            owned.Add(itemId);
        }
    }
}
