using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

public class BalloonDestroyer : MonoBehaviour
{
    public UnityEvent onBalloonDestroy;
    public AudioClip destroySound; // AudioClip for destroy sound
    /// <summary>
    /// The direction is normalized before use, so only speed sets how fast it moves.
    /// </summary>
    public Vector3 moveDirection = new Vector3(0, -1, 0); // Default moving direction: downward (adjust as needed)
    public float speed = 2f; // Speed of the object's movement

    void Update()
    {
        // Move the object in the specified direction at the given speed
        transform.Translate(moveDirection.normalized * speed * Time.deltaTime, Space.Self);
    }

    void OnCollisionEnter(Collision collision)
    {
        // Check if the object collided with a balloon
        if (collision.gameObject.CompareTag("Balloon"))
        {
            // Play the destroy sound
            if (destroySound != null)
            {
                AudioSource.PlayClipAtPoint(destroySound, transform.position);
            }

            // Destroy the balloon after playing the sound
            Destroy(collision.gameObject);

            // Invoke the balloon destroy event
            onBalloonDestroy?.Invoke();

            // Calculate the new camera size and position
            float newCameraSize = Camera.main.orthographicSize + 0.4f;
            // Each destroyed balloon zooms the camera out by 0.4 and lowers it by 0.2, so repeated
            // hits keep pulling it down.
            float newCameraPositionY = Camera.main.transform.position.y - 0.2f;

            // Update the camera size and position
            Camera.main.orthographicSize = newCameraSize;
            Camera.main.transform.position = new Vector3(
                Camera.main.transform.position.x,
                newCameraPositionY,
                Camera.main.transform.position.z
            );

            // Compare the camera position's y-coordinate to 0.5 and unload the scene if less
            if (Camera.main.transform.position.y < 0.5f)
            {
                Debug.Log("Camera position's y-coordinate is less than 0.5, unloading scene.");
                // The camera has already been moved, so this threshold is checked after this hit's
                // shift.
                SceneManager.UnloadSceneAsync(SceneManager.GetActiveScene());
            }
            else
            {
                // Find the GameObject named "Canvas" and notify the GameManager
                GameObject canvas = GameObject.Find("Canvas");
                // Only this path warns about a missing Canvas; BalloonController does not check
                // for it.
                if (canvas != null)
                {
                    canvas.GetComponent<GameManager>().BalloonDestroyed(); // Notify that the balloon was destroyed
                }
                else
                {
                    Debug.LogWarning("Canvas GameObject not found in the scene.");
                }
            }
        }
    }
}
