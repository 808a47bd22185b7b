/*
 * Orbits the camera around a target. Each LateUpdate, mouse movement turns yaw and clamped pitch,
 * and the camera sits distance units back along that rotation from a point at the target's x and z
 * at height 3. Until a target is set, it takes the ship_con transform from cam_con.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Orbit"), Serializable]
public class MouseOrbit : MonoBehaviour
{
    public Transform target;
    public float distance = 10;
    public float xSpeed = 250;
    public float ySpeed = 120;
    public cam_con cam_con;
    public int yMinLimit = -20;
    public int yMaxLimit = 80;
    private float x;
    private float y;

    public virtual void Start()
    {
        // Angles start from the current rotation so the first frame does not jump, and a
        // Rigidbody's rotation is frozen so physics cannot turn the camera.
        cam_con = (cam_con) gameObject.GetComponent("cam_con");
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
        if (GetComponent<Rigidbody>()) GetComponent<Rigidbody>().freezeRotation = true;
    }

    public virtual void LateUpdate()
    {
        if (target)
        {
            // Both axes are scaled by the stored "control" preference; GetFloat returns 0 when it
            // is unset, which keeps the camera still.
            x = x + (Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime) * (PlayerPrefs.GetFloat("control"));
            y = y - (Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime) * (PlayerPrefs.GetFloat("control"));
            y = ClampAngle(y, yMinLimit, yMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            Vector3 position = (rotation * new Vector3(0f, 0f, -distance)) + new Vector3(target.position.x, 3.0f, target.position.z);
            transform.rotation = rotation;
            transform.position = position;
        }
        else if (cam_con.ship_con) target = cam_con.ship_con.transform;
    }

    /// <summary>
    /// Wraps the angle by 360 once, then clamps it. With limits -20 to 80, 370 becomes 10 and is
    /// kept, while -400 becomes -40 and is clamped to -20.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle < -360) angle += 360;
        if (angle > 360) angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
