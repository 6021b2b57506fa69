/*
 * Smoothly moves the camera each physics step so the target stays at one fifth of the viewport
 * width, and never follows it up or down.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {

    public Transform target;
    public float dampTime = 0.15f;
    private Vector3 velocity = Vector3.zero;

    void FixedUpdate()
    {
        if (target)
        {
            Vector3 point = camera.WorldToViewportPoint(target.position);
            // This is the world point at viewport x 0.2 and the target's own depth, so delta is
            // how far the target is from that spot.
            Vector3 delta = target.position - camera.ViewportToWorldPoint(new Vector3(0.2f, 0.5f, point.z));
            delta.y = 0;
            Vector3 destination = transform.position + delta;
            transform.position = Vector3.SmoothDamp(transform.position, destination, ref velocity, dampTime);
        }
    }
}
