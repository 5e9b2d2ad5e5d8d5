using UnityEngine;

public class PingPongRotateX : MonoBehaviour
{
    // Define the angle limit (e.g., 30° in both directions)
    public float startAngle = -30f;
    public float endAngle = 30f;
    public float rotationSpeed = 10f; // Speed of the rotation

    void Update()
    {
        // Calculate the rotation change
        float angleChange = Mathf.Sin(Time.time * rotationSpeed) * (endAngle - startAngle) / 2f;

        // Set X rotation while ensuring Y and Z rotations remain unchanged
        transform.localEulerAngles = new Vector3(
            angleChange,  // This changes the X rotation
            transform.localEulerAngles.y,  // Keep the Y rotation unchanged
            transform.localEulerAngles.z   // Keep the Z rotation unchanged
        );
    }
}
