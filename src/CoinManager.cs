using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Holds coin spawn settings and forwards coin pickups to the GameManager.
/// </summary>
public class CoinManager : MonoBehaviour
{
    [Header("Coin Settings")]
    public GameObject coinPrefab; // Coin prefab to spawn
    public Transform[] spawnPoints; // Possible spawn locations
    public int maxCoins = 5; // Maximum coins to spawn
    public float spawnInterval = 2f; // Time between coin spawns

    public UnityEvent golpopaudioevent;

    public GameManager gameManager; // Reference to GameManager

    // Method to call when a coin is collected
    public void OnCoinCollected()
    {
        golpopaudioevent?.Invoke(); // Trigger coin collection sound
        // Throws if gameManager is not assigned; the sound event has already played by then.
        gameManager.CollectCoin(); // Increment coin count in GameManager
    }
}
