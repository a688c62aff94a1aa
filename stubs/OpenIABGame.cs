// A plain stand-in for the in-app billing plug-in's OpenIABGame: no store is reached, the request
// is only logged and kept, and every purchase stays unpaid (no pro key is ever written).
using UnityEngine;

public class OpenIABGame
{
    public static OpenIABGame Instance { get; } = new OpenIABGame();

    // The sku of the last purchase asked for.
    public string requestedSku;

    public void PurchaseProduct(string sku, string payload)
    {
        Debug.Log("Billing stand-in: " + sku + " asked for, left unpaid");
        requestedSku = sku;
    }
}
