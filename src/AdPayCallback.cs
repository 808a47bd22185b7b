/*
 * Receives payment results as text and forwards them to the success or failure action registered
 * through SetCallback. The latest instance to wake becomes the static Instance and persists across
 * scenes.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour {

    private Action<string> successCallback;
    private Action failCallback;


    //Instance
    private static AdPayCallback mInstance  ;

    public static AdPayCallback Instance
    {
        get
        {
            return mInstance;
        }
    }

    // 全局参数，Android专用
    static public int _id = 0;

    // 全局参数，支持IOS/Android
    static public string _sku = string.Empty;

    void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");

        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }
    

    /// <summary>
    /// Text is split on '_'. A first field of "1" passes the second field to the success action, so
    /// "1_42" yields "42", and anything else calls the failure action. IsPrice is saved only when a
    /// success action is set, and neither action is cleared, so both stay for later results.
    /// </summary>
    public void handleResult(string result)
    {
        Debug.Log("+++AdPayCallback handleResult: " + result);

        if (!string.IsNullOrEmpty(result))
        {
            var results = result.Split('_');

            if (results[0].Equals("1"))
            {
                Debug.Log("+++AdPayCallback payid : " + results[1]);
                if (successCallback != null)
                {
                    successCallback(results[1]);
                    PlayerPrefs.SetString("IsPrice","true");
                }
            }
            else
            {
                if (failCallback != null)
                {
                    failCallback();
                }
            }
        }
    }

    public void SetCallback(Action<string> sucessAction, Action failAction)
    {
        successCallback = sucessAction;
        failCallback = failAction;
    }
}
