/*
 * Forwards each of four parameterless calls to the matching sound method on the shared
 * MusicManager instance.
 */
using UnityEngine;

public class GashaAnim : MonoBehaviour
{
    void PlayBall()
    {
        MusicManager.Instance.PlayBallG();
    }

    void PlayPawInG()
    {
        MusicManager.Instance.PlayPawInG();
    }

    void PlayPawOutG()
    {
        MusicManager.Instance.PlayPawOutG();
    }
    void PlayPaper()
    {
        MusicManager.Instance.PlayPaperG();
    }
}
