/*
 * Runs one battle scene. Start has ship_born spawn the AI ships for the stage and mission held in
 * the static fields, and ai_dead counts each kill until the last wave spawns or the mission is
 * won. player_dead ends the mission as a loss. Either outcome starts the battle_report coroutine
 * once, guarded by battle_finish. That coroutine animates the result panel and adds the reward to
 * the money stored in PlayerPrefs. It then either shows the double-reward and next buttons or
 * loads the main menu through the loading scene, with AdMob banner and interstitial calls along
 * the way.
 */
using System;
using System.Collections;

using UnityEngine;

[Serializable]
public class ingame : MonoBehaviour
{
	/// <summary>
	/// Static, so it is shared across scenes. Start, quit and battle_report clear it, and
	/// player_dead checks it so that a death after the battle ends reports nothing.
	/// </summary>
	[NonSerialized]
	public static bool is_mission;

	public bool inhelp;

	public ship_born ship_born;

	[NonSerialized]
	public static int cur_stage;

	[NonSerialized]
	public static int cur_mission;

	[NonSerialized]
	public static int player_ship_id;

	public int ai_count;

	public int first_wave;

	public int killed;

	/// <summary>
	/// Set by the first call to mission_complete or mission_failed, so only one battle report ever
	/// starts per scene.
	/// </summary>
	public bool battle_finish;

	public GameObject button_all;

	public AudioClip lose_audio;

	public AudioClip win_audio;

	public AudioSource win_audio02;

	public GameObject music;

	public AudioClip report_sound;

	public UILabel rewards_uilabel;

	public GameObject rewards;

	public UILabel ship_killed_uilabel;

	public GameObject ship_killed;

	public GameObject report;

	public GameObject money_mark;

	public GameObject lose_mark;

	public GameObject win_mark;

	public UITweener final_score_bar_tween;

	public UITweener score_bar_tween;

	public UITweener uibar_tween;

	public UILabel mission_uilabel;

    public GameObject BtnDoubleObj;
    public GameObject BtnNextObj;
	/// <summary>
	/// A coroutine, so it can wait two seconds between requesting an interstitial and calling
	/// ad_show.
	/// </summary>
	public virtual IEnumerator Start()
	{
        AdMangager.Instance.isSucessToMain = false;
        if (BtnDoubleObj != null)
        {
            BtnDoubleObj.SetActive(false);
            BtnNextObj.SetActive(false);
        }
        MyTool.isFinish = false;
		// Gives ship_born a back-reference to this component before any ships are spawned.
		ship_born.ingame = this;
		if (!loading.showad && !inhelp)
		{
			checkad();
		}
		if (loading.showad)
		{
			ad_setup();
			yield return new WaitForSeconds(2f);
			ad_show();
		}
		if (inhelp)
		{
			is_mission = false;
			player_ship_id = 5;
		}
		// Help mode always stops here, since it clears is_mission just above, so it spawns no
		// ships and keeps the mission buttons hidden.
		if (!is_mission)
		{
			yield break;
		}
		killed = 0;
		ship_born.born_ai(cur_stage, cur_mission);
		// The total to kill is the length of ship_born's ai_ship_id array; first_wave is how many
		// kills trigger the remaining ships.
		ai_count = ship_born.ai_ship_id.Length;
		first_wave = ship_born.first_wave;
		refresh_ui();
		button_all.SetActive(true);
	}

	public virtual void Update()
	{
	}

	public virtual void ui_quit()
	{
		StartCoroutine(quit());
	}

	public virtual IEnumerator quit()
	{
		ad_off();
		button_all.SetActive(false);
		is_mission = false;
		score_bar_tween.PlayReverse();
		uibar_tween.PlayReverse();
		yield return new WaitForSeconds(2f);
		loading.levelname = "mainbar";
		Application.LoadLevel("loading");
		yield break;
	}

	public virtual IEnumerator ai_dead()
	{
		killed++;
		refresh_ui();
		// The total is checked before the wave count, so if the first wave is the whole fleet, the
		// mission completes instead of spawning another wave.
		if (killed == ai_count)
		{
			mission_complete();
		}
		else if (killed == first_wave)
		{
			yield return new WaitForSeconds(2f);
			ship_born.born_ai_last();
			// Set to -1 so a kill count can never match it again and the last wave spawns only
			// once.
			first_wave = -1;
		}
		yield break;
	}

	public virtual void player_dead()
	{
		if (is_mission)
		{
			mission_failed();
		}
	}

	public virtual void refresh_ui()
	{
		mission_uilabel.text = killed.ToString() + " / " + ai_count;
	}

	public virtual void mission_complete()
	{
		if (!battle_finish)
		{
			battle_finish = true;
			StartCoroutine(battle_report(0));
            AdMangager.Instance.isSucessToMain = true;
            MyTool.isFinish = true;
		}
	}

	public virtual void mission_failed()
	{
		if (!battle_finish)
		{
			battle_finish = true;
			StartCoroutine(battle_report(1));
            MyTool.isFinish = true;
		}
	}

	public virtual IEnumerator battle_report(int type_in)
	{
        Debug.Log("battle_report +++++");
        AdTool.ShowAdAndVideo(AdTool.AdShowType.TableScreenAd03, null, null);
		ad_off();
		button_all.SetActive(false);
		music.GetComponent<AudioSource>().enabled = false;
		score_bar_tween.PlayReverse();
		uibar_tween.PlayReverse();
		yield return new WaitForSeconds(1f);
		final_score_bar_tween.PlayForward();
		if (type_in == 0)
		{
			win_audio02.Play();
		}
		else if (type_in == 1)
		{
			// A stored music setting of 1 gives a volume of 0, and 0 gives full volume.
			AudioSource.PlayClipAtPoint(lose_audio, Vector3.zero, 1 - PlayerPrefs.GetInt("music"));
		}
		yield return new WaitForSeconds(1.5f);
		report.SetActive(true);
		ui_report_sound();
		yield return new WaitForSeconds(0.3f);
		ship_killed.SetActive(true);
		ui_report_sound();
		yield return new WaitForSeconds(0.3f);
		ship_killed_uilabel.text = killed.ToString();
		ui_report_sound();
		yield return new WaitForSeconds(0.3f);
		rewards.SetActive(true);
		ui_report_sound();
		yield return new WaitForSeconds(0.3f);
		money_mark.SetActive(true);
		ui_report_sound();
		yield return new WaitForSeconds(0.3f);
		rewards_uilabel.text = rewards_count(type_in).ToString();
		ui_report_sound();
		yield return new WaitForSeconds(1f);
		if (type_in == 0)
		{
			win_mark.SetActive(true);
		}
		else if (type_in == 1)
		{
			lose_mark.SetActive(true);
		}
		// Cleared here so a player death during the report animation no longer calls
		// mission_failed.
		is_mission = false;
		yield return new WaitForSeconds(3f);
		show_ad_inter();
        yield return new WaitForSeconds(1.5f);
        // Only mission_complete sets isSucessToMain, so a win shows the buttons and a loss returns
        // straight to the main menu.
        if (AdMangager.Instance.isSucessToMain)
        {
            if (BtnDoubleObj != null)
            {
                BtnDoubleObj.SetActive(true);
                BtnNextObj.SetActive(true);
            }
        }
        else
        {
            if (BtnDoubleObj != null)
            {
                BtnDoubleObj.SetActive(false);
                BtnNextObj.SetActive(false);
            }
            loading.levelname = "mainbar";
            Application.LoadLevel("loading");
            yield break;
        }
	}

	/// <summary>
	/// type_in 0 is a win and 1 is a loss. Progress is indexed as cur_stage * 12 + cur_mission. For
	/// a first win at stage 1, mission 6: 1800 + 900 + 800 = 3500, then times 1.5 gives 5250.
	/// </summary>
	public virtual int rewards_count(int type_in)
	{
		int money = 0;
		switch (type_in)
		{
		case 0:
			money = cur_stage * 1800 + cur_mission * 150 + 800;
			if (cur_mission == 6)
			{
				money = (int)(money * 1.5f);
			}
			else if (cur_mission == 12)
			{
				money *= 2;
			}
			break;
		case 1:
			money = 50 + cur_stage * 100;
			break;
		}
		// A mission already recorded as cleared pays only the loss amount, for example 150 at
		// stage 1, even on a win.
		if (PlayerPrefs.GetInt("mission") >= cur_stage * 12 + cur_mission)
		{
			money = 50 + cur_stage * 100;
		}
		PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + money);
		// Saved progress only moves forward, and only on a win.
		if (type_in == 0 && cur_stage * 12 + cur_mission > PlayerPrefs.GetInt("mission"))
		{
			PlayerPrefs.SetInt("mission", cur_stage * 12 + cur_mission);
		}
        // Remembered so that ClickBtnDouble can pay the same amount again.
        awardCoin = money;
		return money;
	}

	public virtual void ui_report_sound()
	{
		AudioSource.PlayClipAtPoint(report_sound, Vector3.zero, 1 - PlayerPrefs.GetInt("sound"));
	}

	/// <summary>
	/// Each if/else overwrites showad, so the last one decides it: ads stay on exactly when didiap
	/// is 0.
	/// </summary>
	public virtual void checkad()
	{
		if (!loading.showad)
		{
			TimeSpan since_start = DateTime.Now - DateTime.Parse("6/5/2014 1:00:00 AM", System.Globalization.CultureInfo.InvariantCulture);
			if (since_start.TotalSeconds > 1.0)
			{
				loading.showad = true;
				PlayerPrefs.SetInt("ad", 1);
			}
		}
		if (PlayerPrefs.GetInt("ad") == 1)
		{
			loading.showad = true;
		}
		else
		{
			loading.showad = false;
		}
		if (PlayerPrefs.GetInt("didiap") == 0)
		{
			loading.showad = true;
		}
		else
		{
			loading.showad = false;
		}
	}

	public virtual void ad_show()
	{
		if (PlayerPrefs.GetInt("didiap") != 0 || Screen.width > 1200)
		{
			return;
		}
	}

	public virtual void ad_off()
	{
		Prime31.AdMobAndroid.destroyBanner();
	}

	public virtual void ad_new()
	{
		if (loading.showad)
		{
			Prime31.AdMobAndroid.refreshAd();
		}
	}

	public virtual void ad_setup()
	{
		Prime31.AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
	}

	/// <summary>
	/// Shows an interstitial only if one has loaded and didiap is 0.
	/// </summary>
	public virtual void show_ad_inter()
	{
		if (Prime31.AdMobAndroid.isInterstitialReady() && PlayerPrefs.GetInt("didiap") == 0)
		{
			Prime31.AdMobAndroid.displayInterstitial();
		}
	}

    private int awardCoin = 0;
    public void ClickBtnDouble()
    {
        // The first delegate runs when the video reward succeeds; it adds awardCoin a second time,
        // so the label shows the doubled total.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd05, delegate(){
            Adunion4Unity.Instance.Toast("Congratulations you get double reward");
            PlayerPrefs.SetInt("money", PlayerPrefs.GetInt("money") + awardCoin);
            rewards_uilabel.text = (awardCoin*2).ToString();
            BtnDoubleObj.SetActive(false);
        }, delegate()
        {
            return;
        });
    }

    public void ClickBtnNext()
    {
        loading.levelname = "mainbar";
        Application.LoadLevel("loading");
    }

	/// <summary>
	/// After 40 seconds, refreshes the banner through ad_new every 40 seconds.
	/// </summary>
	public virtual void Main()
	{
		InvokeRepeating("ad_new", 40f, 40f);
	}
}
