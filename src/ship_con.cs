/*
 * Holds a ship's in_sheild flag; Battle adds it to both ships.
 */
using System;

[Serializable]
public class ship_con : UnityEngine.MonoBehaviour
{
	public bool in_sheild;
	public ship_con()
	{
	}
	public virtual void Main()
	{
	}
}
