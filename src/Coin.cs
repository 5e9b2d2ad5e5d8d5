using UnityEngine;
using UnityEngine.Events;

public class Coin : MonoBehaviour
{
    public CoinManager coinManager; // Reference to CoinManager

    /// <summary>
    /// Needs this collider set as a trigger and a 3D physics setup; the tag checked is "Player",
    /// not "Balloon".
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Check if the collector is the player
        if (other.CompareTag("Player"))
        {
            coinManager.OnCoinCollected(); // Notify CoinManager
            // Throws before this line if coinManager is unassigned, so the coin would stay.
            Destroy(gameObject); // Destroy coin
        }
    }
}
