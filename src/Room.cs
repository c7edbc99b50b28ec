using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The Barracks' dogs: one object per owned dog, made from the prefab at its prefabPath, in the
/// same order as shibaM.shibas. Dogs on a mission are hidden.
/// </summary>
public class Room : MonoBehaviour
{
    public UIManager uiManager;
    public Transform[] spots;
    public Transform recruitPoint;

    List<GameObject> localShibas = new List<GameObject>();
    List<string> localPaths = new List<string>();

    void Start()
    {
        UpdateLocalShibas();
        ShuffleAllShibas();
    }

    /// <summary>
    /// Makes the objects for new dogs, remakes those whose look (prefabPath) changed in place, and
    /// shows each dog unless it is on a mission.
    /// </summary>
    public void UpdateLocalShibas()
    {
        List<ShibaStats> shibas = uiManager.shibaM.shibas;

        for (int i = 0; i < shibas.Count; i++)
        {
            if (i == localShibas.Count)
            {
                localShibas.Add(null);
                localPaths.Add(null);
            }

            if (localPaths[i] != shibas[i].prefabPath)
            {
                Vector3 position = spots[i % spots.Length].position;
                if (localShibas[i] != null)
                {
                    position = localShibas[i].transform.position;
                    Destroy(localShibas[i]);
                }

                GameObject prefab = Resources.Load<GameObject>(shibas[i].prefabPath);
                GameObject shiba = Instantiate(prefab, position, prefab.transform.rotation);
                shiba.transform.SetParent(transform);
                shiba.GetComponent<ShibaInteractive>().uiManager = uiManager;
                localShibas[i] = shiba;
                localPaths[i] = shibas[i].prefabPath;
            }

            localShibas[i].GetComponent<ShibaController>().stats = shibas[i];
            localShibas[i].SetActive(shibas[i].myStatus != ShibaStatus.Status.OnMission);
        }
    }

    /// <summary>
    /// Puts every dog on a random spot, no two on the same spot while spots remain.
    /// </summary>
    public void ShuffleAllShibas()
    {
        List<Transform> freeSpots = new List<Transform>();

        foreach (GameObject shiba in localShibas)
        {
            if (freeSpots.Count == 0)
            {
                freeSpots.AddRange(spots);
            }
            int rand = Random.Range(0, freeSpots.Count);
            shiba.transform.position = freeSpots[rand].position;
            freeSpots.RemoveAt(rand);
        }
    }

    /// <summary>
    /// The newest dog (the last in shibaM.shibas) appears at the recruit machine.
    /// </summary>
    public void RecruitShiba()
    {
        UpdateLocalShibas();
        localShibas[localShibas.Count - 1].transform.position = recruitPoint.position;
    }

    /// <summary>
    /// Zooms on the newest dog. With cameraOnly the camera just moves; otherwise the dog is
    /// selected as if tapped, and openMenu decides whether its menu opens.
    /// </summary>
    public void SelectNewShibaRecruit(bool openMenu, bool cameraOnly = false)
    {
        GameObject shiba = localShibas[localShibas.Count - 1];

        if (cameraOnly)
        {
            uiManager.MoveCamera(shiba);
        }
        else
        {
            uiManager.SelectDog(shiba);
            uiManager.TapMenuShiba(shiba, openMenu);
        }
    }

    /// <summary>
    /// Selects the dog when it stands in the room and is Bored; returns null otherwise.
    /// </summary>
    public GameObject TryDogSelect(ShibaStats stats)
    {
        GameObject shiba = FindShiba(stats);

        if (shiba != null && shiba.activeSelf && shiba.GetComponent<ShibaController>().stats.myStatus == ShibaStatus.Status.Bored)
        {
            shiba.GetComponent<ShibaInteractive>().SelectDog();
            return shiba;
        }
        return null;
    }

    public GameObject FindShiba(ShibaStats stats)
    {
        if (stats.index >= 0 && stats.index < localShibas.Count)
        {
            return localShibas[stats.index];
        }
        return null;
    }

    public void ShowShibas()
    {
        UpdateLocalShibas();
    }

    public void HideShibas()
    {
        foreach (GameObject shiba in localShibas)
        {
            shiba.SetActive(false);
        }
    }
}
