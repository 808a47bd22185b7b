/*
 * Holds two static values, showad and levelname, shared by any script that reads them.
 */
using System;

[Serializable]
public class loading : UnityEngine.MonoBehaviour
{
	[NonSerialized]
	public static bool showad;
	[NonSerialized]
	public static string levelname;
	public loading()
	{
	}
	public virtual void Main()
	{
	}
}
