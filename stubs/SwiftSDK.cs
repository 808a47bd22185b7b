// Stand-in for the native ad and pay SDK (SwiftSDK, Adunion4Unity): no ad is shown and nothing is paid.
// The native side answers through AdVedioCallBack.handleResult and AdPayCallback.handleResult; here an
// ad's answer is left to the caller, and every payment is answered unpaid.
using UnityEngine;

public static class SwiftSDK
{
    public static int shownAd;

    public static void ShowAd(int position)
    {
        Debug.Log("SwiftSDK.ShowAd " + position);
        shownAd = position;
    }

    public static void Pay(int id, string sku)
    {
        Debug.Log("SwiftSDK.Pay " + id + " " + sku);
        AdPayCallback.Instance.handleResult("0_" + id);
    }
}

public class Adunion4Unity
{
    public static Adunion4Unity Instance = new Adunion4Unity();
    public int inits;
    public string toast;

    public void AdandPayInit() { inits++; }

    public void Toast(string text)
    {
        Debug.Log("Toast: " + text);
        toast = text;
    }
}
