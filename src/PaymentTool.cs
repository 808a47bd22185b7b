/*
 * Records the item's id and sku on AdPayCallback and sets its callbacks before asking SwiftSDK to
 * pay, whose answer comes back there.
 */
using UnityEngine;
using System;

public sealed class PaymentTool
{
    public static void PurchaseProduct(int id, string sku, Action<string> sucessCallback, Action failCallback)
    {
        Debug.Log("+++PurchaseProduct: " + id + " " + sku);

        AdPayCallback._id = id;
        AdPayCallback._sku = sku;
        AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
        SwiftSDK.Pay(id, sku);
    }
}
