/*
 * Routes ad requests by platform. On iOS, and on Android unless AdMangager's isAndroidDebug is
 * set, it asks SwiftSDK to show the ad and stores the success and failure actions on
 * AdVedioCallBack, whose handleResult runs them later. In the Windows editor and in Android debug
 * mode the success action runs at once. Other platforms show nothing and call no action.
 * OnBtnClick maps menu button names onto full-screen positions.
 */
using UnityEngine;
using System;
using System.Collections;

public sealed class AdTool
{
    /// <summary>
    /// Values 10 to 17 are full-screen slots and 21 to 28 are video slots. ShowAdAndVideo treats
    /// any value above 20 as video, and SwiftSDK.ShowAd receives the int value.
    /// </summary>
    public enum AdShowType
    {
        TableScreenAd01 = 10,
        TableScreenAd02 = 11,
        TableScreenAd03 = 12,
        TableScreenAd04 = 13,
        TableScreenAd05 = 14,
        TableScreenAd06 = 15,
        TableScreenAd07 = 16,
        TableScreenAd08 = 17,
        VideoAd01 = 21,
        VideoAd02 = 22,
        VideoAd03 = 23,
        VideoAd04 = 24,
        VideoAd05 = 25,
        VideoAd06 = 26,
        VideoAd07 = 27,
        VideoAd08 = 28
    }

    /// <summary>
    /// Coroutine that waits delayTime before showing. With ignoreTimeScale it polls the real clock
    /// each frame, so the wait still ends while Time.timeScale is 0; otherwise WaitForSeconds uses
    /// scaled time. Unlike ShowAdAndVideo, it does not change the music or show the loading object
    /// for video slots.
    /// </summary>
    public static IEnumerator ShowAdAndVideoDelay(AdShowType position, float delayTime, Action sucessCallback = null, Action failCallback = null, bool ignoreTimeScale = true)
    {
        if (ignoreTimeScale)
        {
            var realtimeSinceStartup = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup < realtimeSinceStartup + delayTime)
                yield return null;
        }
        else
            yield return new WaitForSeconds(delayTime);

        Debug.Log("+++ShowAdAndVideoDelay:" + position + " " + delayTime);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            SwiftSDK.ShowAd((int)position);
            // Registering replaces any actions still waiting from an earlier request.
            AdVedioCallBack.Instance.SetCallback(sucessCallback);
            AdVedioCallBack.Instance.SetFailCallback(failCallback);
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (sucessCallback != null)
            {
                sucessCallback();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (AdMangager.Instance.isAndroidDebug)
            {
                if (sucessCallback != null)
                {
                    sucessCallback();
                }
            }
            else
            {
                SwiftSDK.ShowAd((int)position);
                AdVedioCallBack.Instance.SetCallback(sucessCallback);
                AdVedioCallBack.Instance.SetFailCallback(failCallback);
            }
        }
    }

    public static void ShowAdAndVideo(AdShowType position, Action sucessCallback = null, Action failCallback = null)
    {
        Debug.Log("+++ShowAdAndVideo: " + position);

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // For video slots it calls TempChangeMusic(false) and shows the mainbar loading
            // object; AdVedioCallBack.handleResult reverses both when a result arrives.
            if((int)position>20){
				MyTool.TempChangeMusic(false);
				mainbar mainBarScript = GameObject.FindObjectOfType<mainbar> ();
				if (mainBarScript) {
					mainBarScript.LoadDateObj.SetActive (true);
				}
			}
            SwiftSDK.ShowAd((int)position);
            AdVedioCallBack.Instance.SetCallback(sucessCallback);
            AdVedioCallBack.Instance.SetFailCallback(failCallback);
        }
        else if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            if (sucessCallback != null)
            {
                sucessCallback();
            }
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            if (AdMangager.Instance.isAndroidDebug)
            {
                if (sucessCallback != null)
                {
                    sucessCallback();
                }
            }
            else
            {
                SwiftSDK.ShowAd((int)position);
                AdVedioCallBack.Instance.SetCallback(sucessCallback);
                AdVedioCallBack.Instance.SetFailCallback(failCallback);
            }
        }
    }

    public static bool OnBtnClick(GameObject temp)
    {
        string name = temp.name;
        Debug.Log("+ _ + Click " + name);

        // Names not listed show nothing, and the method returns true in every case.
        switch (name)
        {
            case "button_battle":
                ShowAdAndVideo(AdShowType.TableScreenAd04);
                break;
            case "button_single":
                ShowAdAndVideo(AdShowType.TableScreenAd05);
                break;
            case "button_ship":
                ShowAdAndVideo(AdShowType.TableScreenAd07);
                break;
            case "button_stage01":
            case "button_stage02":
            case "button_stage03":
            case "button_stage04":
            case "button_stage05":
            case "button_stage06":
                ShowAdAndVideo(AdShowType.TableScreenAd08);
                break;
        }
        return true;
    }
}
