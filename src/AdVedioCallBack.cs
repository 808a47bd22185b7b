/*
 * Holds the success and failure actions for the current ad and runs one of them when the SDK
 * reports a result through handleResult. The most recent instance to wake becomes the static
 * Instance and persists across scenes, and AdTool fills the actions via SetCallback and
 * SetFailCallback.
 */
using UnityEngine;
using System;

public class AdVedioCallBack : MonoBehaviour
{

    private Action failCallback;
    private Action callback;

    //Instance
    private static AdVedioCallBack mInstance;


    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");

        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>  
    /// IOS用此回调,Android没用
    /// Unity回调函数,调用SwiftSDK.OpenAllModes后，需要设置此回调函数。  
    /// </summary>  
    /// <param name="result"> 回调结果</param>  
    public void OpenAllModesResult(String result)
    {
    }

    /// <summary>  
    /// Unity回调函数,调用SwiftSDK.ShowAd后，需要设置此回调函数。  
    /// 若观看广告成功（即广告视频结束时），result=1，调用成功回调  
    /// 其他结果调用失败回调  
    /// </summary>  
    /// <param name="result"> 回调结果</param>  
    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);

        if (!string.IsNullOrEmpty(result))
        {
			// The result must be integer text, since int.Parse throws otherwise. "1" runs the
			// success action, and any other number, such as "0", runs the failure action.
			int iresult = int.Parse (result);
            switch (iresult)
            {
                case 1:
                    Debug.Log ("+++AdVedioCallBack" );
                    if (callback != null)
                    {
                        callback();
                        // Only the action that ran is cleared, so a repeated result cannot run it
                        // twice while the other action stays set.
                        callback = null;
                    }
                    break;
                default:
                    if (failCallback != null)
                    {
                        failCallback();
                        failCallback = null;
                    }
                    break;
            }
            
        }
		// Runs even for empty input, undoing the music change and loading object that
		// ShowAdAndVideo sets for video ads.
		MyTool.TempChangeMusic (true);
		mainbar mainBarScript = GameObject.FindObjectOfType<mainbar> ();
		if (mainBarScript) {
			mainBarScript.LoadDateObj.SetActive (false);
		}
    }

    public void SetCallback(Action action)
    {
        callback = action;
    }

    public void SetFailCallback(Action action)
    {
        failCallback = action;
    }

}
