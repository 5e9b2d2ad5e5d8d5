using System.Collections;
using UnityEngine;

public class ActivateObjectAfterDelay : MonoBehaviour
{
    public GameObject[] gameObjectsToActivate; // Array of GameObjects to activate
    public float activateDelay = 1f; // Delay in seconds before activating the objects

    void Start()
    {
        // Start the coroutine to activate multiple objects after the delay
        StartCoroutine(ActivateAfterDelay());
    }

    /// <summary>
    /// Each object waits its own delay, so with a 1 s delay and three objects they appear at 1, 2
    /// and 3 seconds. Null entries still use up their slot of time.
    /// </summary>
    private IEnumerator ActivateAfterDelay()
    {
        // Iterate through the array of GameObjects
        foreach (GameObject obj in gameObjectsToActivate)
        {
            // Wait for the specified delay before activating the next object
            yield return new WaitForSeconds(activateDelay);

            // Activate each GameObject in the array
            if (obj != null)
            {
                obj.SetActive(true);
            }
        }
    }
}
