/*
 * Spawns hit, explosion, smoke and spark effects at world positions that other scripts pass in.
 * Three effects, the shield hit, small hit and small explosion, are single particles emitted from
 * shared emitters, and the hits and small explosion also play a one-shot sound. Every other effect
 * is cloned with Instantiate at the given position, takes this object's rotation, and is switched
 * on afterwards because a clone copies its source's active state. Start deactivates all children
 * first, so only the three shared emitters are left on.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class explosion_manager : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject hit_sheild;
	public UnityEngine.GameObject hit_small;
	public UnityEngine.GameObject explosion_big;
	public UnityEngine.GameObject explosion_mid;
	public UnityEngine.GameObject explosion_small;
	public UnityEngine.GameObject smoke_big;
	public UnityEngine.GameObject smoke_trail;
	public UnityEngine.GameObject smoke_trail_small;
	public UnityEngine.GameObject spark;
	public UnityEngine.AudioClip hitsound;
	public UnityEngine.AudioClip hitSound_b;
	public UnityEngine.AudioClip sheildsound;
	public explosion_manager()
	{
	}
	public virtual void Start()
	{
		// The three reactivations must come after this loop, so the emitters end up active even if
		// they are among these children.
		foreach (UnityEngine.Transform child in this.transform)
		{
			child.gameObject.SetActive(false);
		}
		this.explosion_small.SetActive(true);
		this.hit_small.SetActive(true);
		this.hit_sheild.SetActive(true);
	}
	public virtual void do_hit_sheild(UnityEngine.Vector3 pos)
	{
		// Emits one motionless particle at pos, with a random size from 1.6 to 3.1 and a lifetime
		// from 0.2 to 0.4 seconds.
		this.hit_sheild.GetComponent<UnityEngine.ParticleEmitter>().Emit(pos, UnityEngine.Vector3.zero, UnityEngine.Random.Range(1.6f, 3.1f), UnityEngine.Random.Range(0.2f, 0.4f), UnityEngine.Color.white);
	}
	public virtual void do_hit_small(UnityEngine.Vector3 pos)
	{
		// The int overload of Random.Range gives a start rotation of 0 to 359 degrees, and the
		// angular velocity is zero.
		this.hit_small.GetComponent<UnityEngine.ParticleEmitter>().Emit(pos, UnityEngine.Vector3.zero, UnityEngine.Random.Range(0.9f, 1.7f), UnityEngine.Random.Range(0.2f, 0.4f), UnityEngine.Color.white, UnityEngine.Random.Range(0, 360), 0f);
		// Volume is 1 minus the "sound" preference, so a stored 1 silences the clip and 0 or a
		// missing key plays it at full volume.
		UnityEngine.AudioSource.PlayClipAtPoint(this.hitSound_b, pos, 1 - UnityEngine.PlayerPrefs.GetInt("sound"));
	}
	public virtual void do_explosion_big(UnityEngine.Vector3 pos)
	{
		// Each call leaves a new object in the scene, and nothing in this class destroys it.
		UnityEngine.GameObject explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion_big, pos, this.transform.rotation);
		explosion.SetActive(true);
	}
	public virtual void do_explosion_mid(UnityEngine.Vector3 pos)
	{
		UnityEngine.GameObject explosion = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.explosion_mid, pos, this.transform.rotation);
		explosion.SetActive(true);
	}
	public virtual void do_explosion_small(UnityEngine.Vector3 pos)
	{
		this.explosion_small.GetComponent<UnityEngine.ParticleEmitter>().Emit(pos, UnityEngine.Vector3.zero, UnityEngine.Random.Range(1.5f, 6.1f), UnityEngine.Random.Range(0.2f, 0.9f), UnityEngine.Color.white, UnityEngine.Random.Range(0, 360), 0f);
		UnityEngine.AudioSource.PlayClipAtPoint(this.hitsound, pos, 1 - UnityEngine.PlayerPrefs.GetInt("sound"));
	}
	public virtual void do_smoke_big(UnityEngine.Vector3 pos)
	{
		UnityEngine.GameObject smoke = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.smoke_big, pos, this.transform.rotation);
		smoke.SetActive(true);
	}
	public virtual void do_spark(UnityEngine.Vector3 pos)
	{
		UnityEngine.GameObject spark = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.spark, pos, this.transform.rotation);
		spark.SetActive(true);
	}
	/// <summary>
	/// All num clones share one position and rotation, and a num of 0 or less spawns nothing.
	/// </summary>
	public virtual void do_smoke_trail(int num, UnityEngine.Vector3 pos)
	{
		for (int i = 0; i < num; i++)
		{
			UnityEngine.GameObject trail = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.smoke_trail, pos, this.transform.rotation);
			trail.SetActive(true);
		}
	}
	public virtual void do_smoke_trail_small(int num, UnityEngine.Vector3 pos)
	{
		for (int i = 0; i < num; i++)
		{
			UnityEngine.GameObject trail = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.smoke_trail_small, pos, this.transform.rotation);
			trail.SetActive(true);
		}
	}
	public virtual void Main()
	{
	}
}
