using UnityEngine;

public class CameraFrameRate : MonoBehaviour
{
    private Camera cam;
    private RenderTexture rtex;

    void Start()
    {
        cam = GetComponent<Camera>();
        StartCoroutine(DelayedRendering());
    }

    /// <summary>
    /// Each cycle lasts about 0.3 seconds: render to a new texture and copy its pixels, render to
    /// screen, then blit the copy and destroy both textures.
    /// </summary>
    public System.Collections.IEnumerator DelayedRendering()
    {
        while (true)
        {
            rtex = new RenderTexture(Screen.width, Screen.height, 32);
            RenderTexture.active = rtex;
            cam.targetTexture = rtex;
            cam.Render();
            Texture2D tex = new Texture2D(rtex.width, rtex.height);
            tex.ReadPixels(new Rect(0, 0, rtex.width, rtex.height), 0, 0);
            tex.Apply();
            yield return new WaitForSeconds(0.1f);
            cam.targetTexture = null;
            cam.Render();
            yield return new WaitForSeconds(0.1f);
            // targetTexture was cleared above, so this blit writes to the screen.
            Graphics.Blit(tex, cam.targetTexture);
            Destroy(tex);
            Destroy(rtex);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
