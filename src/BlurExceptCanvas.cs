using UnityEngine;

/// <summary>
/// Despite the name, this blurs the whole camera image; canvasToKeepClear is never read.
/// </summary>
public class BlurExceptCanvas : MonoBehaviour
{
    public Canvas canvasToKeepClear; // The canvas that should not be blurred
    public Material blurMaterial; // Material for blur effect
    public Camera mainCamera; // Camera rendering the scene

    /// <summary>
    /// Camera.main is read every frame and overwrites the Inspector value of mainCamera.
    /// </summary>
    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        // Get the main camera
        mainCamera = Camera.main;

        // Perform blurring on the camera's render target first
        if (mainCamera.targetTexture != null)
        {
            Graphics.Blit(source, destination, blurMaterial);
        }
        else
        {
            // Without a target texture, the blur goes through a temporary texture that must be
            // released on the same frame, or the pool keeps growing.
            RenderTexture renderTexture = RenderTexture.GetTemporary(source.width, source.height);
            Graphics.Blit(source, renderTexture, blurMaterial);
            Graphics.Blit(renderTexture, destination);
            RenderTexture.ReleaseTemporary(renderTexture);
        }
    }
}
