/*
 * Carries a shell's damage, which Battle sets to 50 before the shell reaches an enemy.
 */
using System;

[Serializable]
public class paodan_con : UnityEngine.MonoBehaviour
{
	public float damage;
	public paodan_con()
	{
	}
	public virtual void Main()
	{
	}
}
