using UnityEngine;

public class PingPongRotateZ : MonoBehaviour
{
    // Define the angle limit (e.g., 30° in both directions)
    public float startAngle = -30f;
    public float endAngle = 30f;
    public float rotationSpeed = 10f; // Speed of the rotation

    void Update()
    {
        // Calculate the rotation change
        float angleChange = Mathf.Sin(Time.time * rotationSpeed) * (endAngle - startAngle) / 2f;

        // Set Z rotation while ensuring Y and X rotations remain unchanged
        transform.localEulerAngles = new Vector3(
            transform.localEulerAngles.x, // Keep the X rotation unchanged
            transform.localEulerAngles.y, // Keep the Y rotation unchanged
            angleChange                   // Change the Z rotation
        );
    }
}
