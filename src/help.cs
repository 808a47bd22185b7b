/*
 * Plays a timed tutorial and then leaves it. The Start coroutine shows one panel of help_all at a
 * time after hiding them all, and at the end loads the "loading" scene with loading.levelname set
 * to "mainbar". It records "help" as 1 right away and sets ingame.player_ship_id to 0 after the
 * first panel.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class help : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject[] help_all;
	public int help_id;
	public help()
	{
	}
	public virtual System.Collections.IEnumerator Start()
	{
		UnityEngine.PlayerPrefs.SetInt("help", 1);
		this.off_help();
		// help_all needs at least help_id + 7 entries. Starting from 0, panels 0 to 6 are shown
		// for 4, 5, 4, 12, 6, 6 and 6 seconds.
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(4f);
		ingame.player_ship_id = 0;
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(5f);
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(4f);
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(12f);
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(6f);
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		this.help_id++;
		yield return new UnityEngine.WaitForSeconds(6f);
		this.off_help();
		this.help_all[this.help_id].SetActive(true);
		yield return new UnityEngine.WaitForSeconds(6f);
		this.off_help();
		loading.levelname = "mainbar";
		UnityEngine.Application.LoadLevel("loading");
	}
	public virtual void off_help()
	{
		foreach (UnityEngine.GameObject panel in this.help_all)
		{
			panel.SetActive(false);
		}
	}
	public virtual void Main()
	{
	}
}
