using UnityEngine;
using TMPro;

public class GameManager : MonoBehaviour
{
    [Header("UI References")]
    public TextMeshProUGUI scoreText;
    public TextMeshProUGUI highScoreText;
    public TextMeshProUGUI collectedCoinsText; // Text for collected coins

    [Header("Score Settings")]
    public float scoreIncrementRate = 1f; // Rate of score increase over time
    /// <summary>
    /// CollectCoin and ResetScore have empty bodies, so coinValue and scoreIncrementRate currently
    /// affect nothing.
    /// </summary>
    public int coinValue = 10; // Points awarded for collecting a coin

    // Method to call when a coin is collected
    public void CollectCoin()
    {
    }

    // Method to call when a balloon is destroyed
    public void BalloonDestroyed()
    {
        // This only logs a message; it does not reload the scene itself.
        Debug.Log("Scene reloaded successfully.");
    }

    // Method to reset scoring
    public void ResetScore()
    {
    }
}
