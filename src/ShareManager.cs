using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves screenshots as PNG files in the save folder: the whole screen, the area of a
/// RectTransform, or what a second camera sees.
/// </summary>
public class ShareManager : MonoBehaviour
{
    [SerializeField] private RectTransform _rectToShoot;
    [SerializeField] private Camera _secondCamera;

    public void TakeFullScreenshoot()
    {
        StartCoroutine(ShootScreen(new Rect(0, 0, Screen.width, Screen.height), "FullScreenshoot.png"));
    }

    /// <summary>
    /// The rect's world corners are screen pixels on an overlay canvas.
    /// </summary>
    public void TakeRectTransformScreenshoot()
    {
        Vector3[] corners = new Vector3[4];
        _rectToShoot.GetWorldCorners(corners);
        Rect area = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[2].y - corners[0].y);
        StartCoroutine(ShootScreen(area, "RectScreenshoot.png"));
    }

    public void TakeSecondCameraScreenshoot()
    {
        RenderTexture renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
        _secondCamera.targetTexture = renderTexture;
        _secondCamera.Render();
        RenderTexture.active = renderTexture;
        Texture2D texture = new Texture2D(Screen.width, Screen.height);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();
        _secondCamera.targetTexture = null;
        RenderTexture.active = null;
        Destroy(renderTexture);
        Save(texture, "SecondCameraScreenshoot.png");
    }

    /// <summary>
    /// The screen can be read only once the frame is drawn.
    /// </summary>
    private IEnumerator ShootScreen(Rect area, string fileName)
    {
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D((int)area.width, (int)area.height);
        texture.ReadPixels(area, 0, 0);
        texture.Apply();
        Save(texture, fileName);
    }

    private void Save(Texture2D texture, string fileName)
    {
        string path = Path.Combine(Application.persistentDataPath, fileName);
        File.WriteAllBytes(path, texture.EncodeToPNG());
        Destroy(texture);
        Debug.Log("Screenshot saved: " + path);
    }
}
