/*
 * Spawns a mission's enemy ships in two waves: born_ai sizes the fleet, assigns templates and
 * spawns the first wave; born_ai_last, which must follow it, spawns the rest. born copies a
 * template at a spawn point, reusing points in turn, activates the copy and gives its hp_con this
 * ingame.
 */
using System;

[Serializable]
public class ship_born : UnityEngine.MonoBehaviour
{
	public ingame ingame;
	public UnityEngine.GameObject[] ai_ship;
	public UnityEngine.Transform[] born_point;
	public int[] ai_ship_id;
	public int first_wave;
	public ship_born()
	{
	}
	public virtual void born_ai(int stage, int mission)
	{
		// Later missions bring more ships; the first wave is the larger half.
		this.ai_ship_id = new int[2 + stage + mission / 2];
		for (int i = 0; i < this.ai_ship_id.Length; i++)
		{
			this.ai_ship_id[i] = (stage + i) % this.ai_ship.Length;
		}
		// Rounds up: 5 ships give a first wave of 3, and 2 ships give 1.
		this.first_wave = (this.ai_ship_id.Length + 1) / 2;
		for (int i = 0; i < this.first_wave; i++)
		{
			this.born(i);
		}
	}
	public virtual void born_ai_last()
	{
		for (int i = this.first_wave; i < this.ai_ship_id.Length; i++)
		{
			this.born(i);
		}
	}
	public virtual void born(int i)
	{
		UnityEngine.Transform point = this.born_point[i % this.born_point.Length];
		UnityEngine.GameObject ship = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(this.ai_ship[this.ai_ship_id[i]], point.position, point.rotation);
		ship.SetActive(true);
		((hp_con)ship.GetComponent("hp_con")).ingame = this.ingame;
	}
	public virtual void Main()
	{
	}
}
