using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneManagerScript : MonoBehaviour
{
    // Method to reload the current scene
    public void ReloadScene()
    {
        string currentSceneName = SceneManager.GetActiveScene().name;
        // Loading by name reloads the active scene from scratch; game time runs again, even when
        // PauseScene froze it.
        Time.timeScale = 1f;
        SceneManager.LoadScene(currentSceneName);
        Debug.Log("Scene reloaded successfully.");
    }

    // Method to pause the scene (freezes game time)
    public void PauseScene()
    {
        // With timeScale at 0, Time.deltaTime is 0, so every Update here that scales movement by
        // deltaTime stops while input keeps being read.
        Time.timeScale = 0f; // Freeze the game
        Debug.Log("Scene paused.");
    }

    // Method to resume the scene
    public void ResumeScene()
    {
        Time.timeScale = 1f; // Resume normal game time
        Debug.Log("Scene resumed.");
    }

    public void ExitGame()
    {
        // Application.Quit does nothing in the editor.
        Application.Quit();
    }
    
    // Method to load a specific scene by name
    public void LoadScene(string sceneName)
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(sceneName);
        Debug.Log($"Scene {sceneName} loaded successfully.");
    }
}
