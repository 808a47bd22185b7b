/*
 * Applies saved PlayerPrefs settings to an optional audio source and light, once at Start and,
 * after Main is called, again every second through refresh.
 */
using System;

[Serializable]
public class config_contrl : UnityEngine.MonoBehaviour
{
	public UnityEngine.AudioSource audiosource;
	public UnityEngine.Light lights;
	public config_contrl()
	{
	}
	public virtual void Start()
	{
		this.refresh();
	}
	public virtual void refresh()
	{
		if (this.audiosource)
		{
			// A stored "music" value of 1 gives volume 0, and 0 or a missing key gives full volume
			// 1.
			this.audiosource.volume = 1 - UnityEngine.PlayerPrefs.GetInt("music");
		}
		if (this.lights)
		{
			if (UnityEngine.PlayerPrefs.GetInt("shadow") == 0)
			{
				this.lights.shadows = UnityEngine.LightShadows.None;
			}
			else
			{
				this.lights.shadows = UnityEngine.LightShadows.Hard;
			}
		}
	}
	public virtual void Main()
	{
		this.InvokeRepeating("refresh", 1f, 1f);
	}
}
