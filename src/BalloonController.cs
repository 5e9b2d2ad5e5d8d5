using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Rendering;

/// <summary>
/// Moves the transform directly instead of using physics, but it still needs a collider to receive
/// collision callbacks.
/// </summary>
public class BalloonController : MonoBehaviour
{
    public float swipeForce = 10f; // Maximum swipe force
    public float gravityForce = 5f; // Force of gravity on the balloon
    public float maxAllowedForce = 15f; // Maximum limit for combined forces
    public float bounceForce = 8f; // Upward force to bounce the balloon after a swipe
    
    public UnityEvent onBalloonDestroy;

    public UnityEvent onBalloonPop;

    public AudioClip swipeSound; // AudioClip for swipe sound

    void Update()
    {
        // Detect single-finger mouse drag or touch swipe
        Vector2 swipeDirection = Vector2.zero;

        // Handle PC mouse drag
        if (Input.GetMouseButton(0))
        {
            // Mouse steering is measured from the screen centre, not from the drag start, so
            // holding the button anywhere pushes the balloon away from the centre.
            swipeDirection = Input.mousePosition - new Vector3(Screen.width / 2, Screen.height / 2, 0);
        }

        // Handle mobile single touch swipe
        if (Input.touchCount == 1)
        {
            // A touch overrides the mouse direction set above in the same frame.
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Moved)
            {
                swipeDirection = touch.deltaPosition;
            }
        }

        // Normalize swipe direction
        if (swipeDirection.magnitude > 0)
        {
            // Normalizing makes the swipe length irrelevant; only its direction counts.
            swipeDirection.Normalize();
        }

        // Calculate clamped swipe force
        Vector2 clampedSwipeForce = new Vector2(
            Mathf.Clamp(swipeDirection.x * swipeForce, -swipeForce, swipeForce),
            Mathf.Clamp(swipeDirection.y * swipeForce, 0, swipeForce)
        );

        // Apply combined forces
        ApplyForces(clampedSwipeForce);
    }

    /// <summary>
    /// With the defaults, the y force ranges from -5 when there is no swipe to +5 with a full
    /// upward swipe (10 - 5), so the 15 clamp only matters if the fields are raised.
    /// </summary>
    void ApplyForces(Vector2 swipeForceVector)
    {
        // Combine gravity and swipe forces
        Vector2 totalForce = swipeForceVector + (Vector2.down * gravityForce);

        // Clamp total force to the allowed maximum
        Vector2 clampedTotalForce = new Vector2(
            Mathf.Clamp(totalForce.x, -maxAllowedForce, maxAllowedForce),
            Mathf.Clamp(totalForce.y, -maxAllowedForce, maxAllowedForce)
        );

        // Apply clamped force to the balloon
        transform.Translate(clampedTotalForce * Time.deltaTime);
    }

    /// <summary>
    /// This is the 3D callback, so it needs 3D colliders and at least one Rigidbody in the
    /// collision.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        // Check if the collided object has the tag "Balloon"
        if (collision.gameObject.CompareTag("Balloon"))
        {

            // Play the swipe sound
            if (swipeSound != null)
            {
                AudioSource.PlayClipAtPoint(swipeSound, transform.position);
            }

            // Apply bounce force in the opposite X direction and upward
            Vector2 bounceDirection = new Vector2(-transform.position.x, Random.Range(1f, 2f)).normalized;
            // This applies one frame's worth of movement, so the bounce is a single small nudge,
            // not a lasting impulse. The x direction points back toward world x = 0.
            ApplyForces(bounceDirection * bounceForce);
        }

        if (collision.gameObject.tag == "Stick")
        {

            Debug.Log("Collided with object tagged as 'Stick'");
            // Throws if no object is named "Canvas" or it has no GameManager.
            GameObject.Find("Canvas").GetComponent<GameManager>().BalloonDestroyed();
            onBalloonPop?.Invoke();

        }

    }
}
