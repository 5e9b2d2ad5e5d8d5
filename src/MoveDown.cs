using UnityEngine;

public class MoveDown : MonoBehaviour
{
    public float speed = 1f; // Speed at which the object moves down

    void Update()
    {
        // Move the object downward by modifying its position
        transform.position += Vector3.down * speed * Time.deltaTime;
    }
}
