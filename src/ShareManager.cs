using System.Collections;
using UnityEngine;

/// <summary>
/// Shares screenshots on the share sheet: the whole screen, the area of a RectTransform, or
/// what a second camera sees.
/// </summary>
public class ShareManager : MonoBehaviour
{
    [SerializeField] private RectTransform _rectToShoot;
    [SerializeField] private Camera _secondCamera;

    public void TakeFullScreenshoot()
    {
        StartCoroutine(ShootScreen(new Rect(0, 0, Screen.width, Screen.height), "FullScreenshoot"));
    }

    /// <summary>
    /// On an overlay canvas the rect's position is in screen pixels.
    /// </summary>
    public void TakeRectTransformScreenshoot()
    {
        Rect rect = _rectToShoot.rect;
        Vector3 position = _rectToShoot.position;
        Rect area = new Rect(position.x + rect.x, position.y + rect.y, rect.width, rect.height);
        StartCoroutine(ShootScreen(area, "RectScreenshoot"));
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
        Share(texture, "SecondCameraScreenshoot");
    }

    /// <summary>
    /// The screen can be read only once the frame is drawn.
    /// </summary>
    private IEnumerator ShootScreen(Rect area, string message)
    {
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D((int)area.width, (int)area.height);
        texture.ReadPixels(area, 0, 0);
        texture.Apply();
        Share(texture, message);
    }

    private void Share(Texture2D texture, string message)
    {
        SocialShareState.ShareMedia(message, texture, null, () => Destroy(texture));
    }
}
