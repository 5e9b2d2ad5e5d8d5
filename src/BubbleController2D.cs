using UnityEngine;

/// <summary>
/// Velocity is a private field changed only here, so taps and cloud hits add to the drift instead
/// of replacing it.
/// </summary>
public class BubbleController2D : MonoBehaviour
{
    public float moveSpeed = 1f; // Base speed of the bubble
    public float smoothness = 5f; // Smoothes the upward movement
    public float gravityScale = 0.98f; // Gravity effect as a multiplier

    public float dragAmount = 0.95f; // Slows down the bubble gradually, simulating drag

    public float tapForce = 2f; // Force applied on tap
    public Vector2 randomTapDirectionRange = new Vector2(2f, 2f); // Range for random tap direction

    private Vector2 currentVelocity; // To hold the current velocity

    void Update()
    {
        // Apply base upward movement with dragging effect for sluggish motion
        currentVelocity = Vector2.Lerp(currentVelocity, Vector2.up * moveSpeed, smoothness * Time.deltaTime);

        // Apply a simulated gravity effect (decreasing upward speed)
        currentVelocity *= Mathf.Pow(gravityScale, Time.deltaTime);

        // Apply drag effect over time to slow down the movement (per second, at any frame rate)
        currentVelocity *= Mathf.Pow(dragAmount, Time.deltaTime);

        // Update the bubble's position in world space considering the local rotation
        transform.Translate(currentVelocity * Time.deltaTime, Space.Self);

        // Handle Touch or Mouse Click
        if (Input.GetMouseButtonDown(0)) // Mouse left-click or single touch
        {
            // GetMouseButtonDown also fires on the first touch on mobile.
            ApplyRandomTap();
        }
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Check if the collided object has the tag "Cloud"
        if (collision.gameObject.CompareTag("Cloud"))
        {
            Debug.Log("Collided with a cloud!");
            ApplyRandomTap();
        }
    }

    /// <summary>
    /// The y value is never negative, so a tap never pushes downward. If both range values are 0,
    /// normalized gives zero and the tap adds nothing.
    /// </summary>
    void ApplyRandomTap()
    {
        // Generate a random tap direction within the specified range
        Vector2 randomDirection = new Vector2(
            Random.Range(-randomTapDirectionRange.x, randomTapDirectionRange.x),
            Random.Range(0f, randomTapDirectionRange.y)
        );

        // Apply the random direction to the bubble’s velocity
        currentVelocity += randomDirection.normalized * tapForce;
    }
}
