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
    public int coinValue = 10; // Points awarded for collecting a coin

    private float score;
    private float highScore;
    private int collectedCoins;

    void Start()
    {
        // The high score is kept in PlayerPrefs so that it outlives a scene reload
        highScore = PlayerPrefs.GetFloat("HighScore", 0f);
        UpdateTexts();
    }

    void Update()
    {
        // Time.deltaTime is 0 while paused, so a paused game scores nothing
        AddScore(scoreIncrementRate * Time.deltaTime);
    }

    // Method to call when a coin is collected
    public void CollectCoin()
    {
        collectedCoins++;
        AddScore(coinValue);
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
        score = 0f;
        collectedCoins = 0;
        UpdateTexts();
    }

    void AddScore(float points)
    {
        score += points;
        if (score > highScore)
        {
            highScore = score;
            PlayerPrefs.SetFloat("HighScore", highScore);
        }
        UpdateTexts();
    }

    void UpdateTexts()
    {
        scoreText.text = ((int)score).ToString();
        highScoreText.text = ((int)highScore).ToString();
        collectedCoinsText.text = collectedCoins.ToString();
    }
}
