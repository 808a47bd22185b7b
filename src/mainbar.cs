/*
 * Adds coins for a bought item: finish_iab looks up iab_coin by id (id 1 gives 12000) and adds it
 * to the saved money.
 */
using System;

[Serializable]
public class mainbar : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject LoadDateObj;
	public int[] iab_coin = new int[] { 5000, 12000, 30000, 70000, 160000, 400000, 60000, 300000, 700000, 0, 1000 };
	public mainbar()
	{
	}
	public virtual void finish_iab(int id)
	{
		UnityEngine.PlayerPrefs.SetInt("money", UnityEngine.PlayerPrefs.GetInt("money") + this.iab_coin[id]);
	}
	public virtual void Main()
	{
	}
}
