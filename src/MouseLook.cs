/*
 * Turns this object from mouse movement each frame, horizontally, vertically or both, depending on
 * axes. Vertical pitch is accumulated and clamped, and any attached rigidbody has its rotation
 * frozen so physics does not turn the object as well.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Mouse Look")]
public class MouseLook : MonoBehaviour
{
public enum RotationAxes {
    MouseXAndY = 0,
    MouseX = 1,
    MouseY = 2
}

public RotationAxes axes;
public float sensitivityX = 15f;
public float sensitivityY = 15f;

public float minimumX = -360f;
public float maximumX = 360f;

public float minimumY = -60f;
public float maximumY = 60f;

/// <summary>
/// Accumulated pitch in degrees, kept between minimumY and maximumY. With the defaults, four units
/// of upward mouse movement at 15 per unit reach 60, and further upward movement has no effect.
/// </summary>
float rotationY;

void Update() {
    if (axes == RotationAxes.MouseXAndY) {
        float rotationX = transform.localEulerAngles.y + Input.GetAxis("Mouse X") * sensitivityX;
        
        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
        rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
        
        transform.localEulerAngles = new Vector3(-rotationY, rotationX, 0);
    }
    else if (axes == RotationAxes.MouseX) {
        transform.Rotate (0, Input.GetAxis("Mouse X") * sensitivityX, 0);
    }
    else {
        rotationY += Input.GetAxis("Mouse Y") * sensitivityY;
        rotationY = Mathf.Clamp (rotationY, minimumY, maximumY);
        
        transform.localEulerAngles = new Vector3(-rotationY, transform.localEulerAngles.y, 0);
    }
}

void Start() {
    // Make the rigid body not change rotation
    if (rigidbody)
        rigidbody.freezeRotation = true;
}
}
