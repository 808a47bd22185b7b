/*
 * Holds the player's ship_con, which Battle sets on the camera's cam_con.
 */
using System;

[Serializable]
public class cam_con : UnityEngine.MonoBehaviour
{
	public ship_con ship_con;
	public cam_con()
	{
	}
	public virtual void Main()
	{
	}
}
