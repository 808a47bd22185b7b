/*
 * A component Battle adds to the enemy ship template; its Main does nothing.
 */
using System;

[Serializable]
public class ai_con : UnityEngine.MonoBehaviour
{
	public ai_con()
	{
	}
	public virtual void Main()
	{
	}
}
