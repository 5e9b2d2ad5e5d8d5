using UnityEngine;

public class BackgroundScrollerWithArray : MonoBehaviour
{
    public GameObject[] backgrounds; // Array of background GameObjects
    public float scrollSpeed = 1f; // Speed of scrolling
    public float backgroundHeight = 10f; // Height of each background segment

    void Update()
    {
        // Loop through each background in the array and move them downward
        foreach (GameObject background in backgrounds)
        {
            // Backgrounds only move down and never wrap around, so backgroundHeight is not used
            // here.
            background.transform.position += Vector3.down * scrollSpeed * Time.deltaTime;
        }
    }
}
