/*
 * Runs a free-coin countdown kept in PlayerPrefs as date strings. Start requests an interstitial
 * ad, stamps "freetime" and "setmultitime" on first run, and resets "nextmulti" to 0 once more
 * than 90 minutes have passed since "setmultitime". After Main is called, check_time runs every
 * second and updates the countdown label. ui_free_coin shows a video ad and, only on its success
 * callback, calls mainbar.finish_iab(10).
 */
using System;
using UnityEngine;

[Serializable]
public class free_coin_con : UnityEngine.MonoBehaviour
{
	public UILabel next_time_uilabel;
	public UnityEngine.GameObject free_coin_button;
	public mainbar mainbar;
	public free_coin_con()
	{
	}
	public virtual void Start()
	{
		this.get_ad();
		this.free_coin_button.SetActive(true);
		this.next_time_uilabel.gameObject.SetActive(false);
		if (string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("freetime")))
		{
			UnityEngine.PlayerPrefs.SetString("freetime", System.DateTime.Now.ToString());
		}
		if (string.IsNullOrEmpty(UnityEngine.PlayerPrefs.GetString("setmultitime")))
		{
			UnityEngine.PlayerPrefs.SetString("setmultitime", System.DateTime.Now.ToString());
		}
		// 5400 seconds is 90 minutes. The stamps are written with DateTime.ToString and read back
		// with DateTime.Parse, both in the current culture.
		System.TimeSpan since_multi = System.DateTime.Now - System.DateTime.Parse(UnityEngine.PlayerPrefs.GetString("setmultitime"));
		if (since_multi.TotalSeconds > 5400.0)
		{
			UnityEngine.PlayerPrefs.SetInt("nextmulti", 0);
		}
	}
	public virtual void check_time()
	{
		System.TimeSpan elapsed = System.DateTime.Now - System.DateTime.Parse(UnityEngine.PlayerPrefs.GetString("freetime"));
		int multi = UnityEngine.PlayerPrefs.GetInt("nextmulti");
		// The wait is 20 + 15 * multi * multi seconds. With multi 2 the wait is 80 s, so after 30
		// s the label shows 50. The int cast truncates, and the clamp below keeps the label at 0
		// or more.
		int seconds_left = (int)(20 + multi * multi * 15 - elapsed.TotalSeconds);
		if (seconds_left < 0)
		{
			seconds_left = 0;
		}
		this.next_time_uilabel.text = "FREE COINS IN:" + seconds_left.ToString() + " s";
		if (20 + multi * multi * 15 - elapsed.TotalSeconds <= 0.0)
		{
			if (Prime31.AdMobAndroid.isInterstitialReady())
			{
				this.free_coin_button.SetActive(true);
				this.next_time_uilabel.gameObject.SetActive(false);
			}
			else
			{
				this.free_coin_button.SetActive(true);
				this.next_time_uilabel.gameObject.SetActive(false);
			}
		}
		else if (Prime31.AdMobAndroid.isInterstitialReady())
		{
			this.free_coin_button.SetActive(true);
			this.next_time_uilabel.gameObject.SetActive(true);
		}
		else
		{
			this.free_coin_button.SetActive(true);
			this.next_time_uilabel.gameObject.SetActive(false);
		}
	}
	public virtual void ui_free_coin(int id)
	{
		AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd01, delegate
		{
			this.mainbar.finish_iab(10);
			Adunion4Unity.Instance.Toast("Congratulations you get 1000 coins");
		}, delegate
		{
		});
	}
	public virtual void get_ad()
	{
		Prime31.AdMobAndroid.requestInterstitial("ca-app-pub-0000000000000000/0000000000");
	}
	public virtual void show_ad_inter()
	{
		// An interstitial is shown only when one is loaded and "didiap" is still 0, and a new one
		// is requested in either case.
		if (Prime31.AdMobAndroid.isInterstitialReady() && UnityEngine.PlayerPrefs.GetInt("didiap") == 0)
		{
			Prime31.AdMobAndroid.displayInterstitial();
		}
		this.get_ad();
	}
	public virtual void Main()
	{
		this.InvokeRepeating("check_time", 1f, 1f);
	}
}
