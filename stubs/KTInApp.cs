// Stand-in for the iOS in-app billing plug-in (KTInApp). The store can't be reached here, so it
// answers unpaid: Purchase raises KTPurchaseFailed and RestorePurchases raises
// KTRestorePurchaseFailed. It has no way to pay. It is not the plug-in: written from its callers.
using System;
using System.Collections.Generic;

/// <summary>The billing controller shared by the game.</summary>
public class KTInApp
{
    static KTInApp shared;

    public event Action<string> KTPurchaseSuccessful;
    public event Action<string> KTPurchaseFailed;
    public event Action<string> KTRestorePurchaseSuccessful;
    public event Action<string> KTRestorePurchaseFailed;

    /// <summary>The product ids and names given to InitializeInApps.</summary>
    public IReadOnlyList<string> ProductIds { get; private set; } = new string[0];

    public static KTInApp SharedController() { return shared ?? (shared = new KTInApp()); }

    internal static void Reset() { shared = null; }

    public void InitializeInApps(string[] productIds, string[] productNames, bool consumable, bool debug)
    {
        ProductIds = productIds;
    }

    public void Purchase(string productId, object payload)
    {
        KTPurchaseFailed?.Invoke("The store is not available: " + productId + " was not bought");
    }

    public void RestorePurchases()
    {
        KTRestorePurchaseFailed?.Invoke("The store is not available: nothing was restored");
    }
}
