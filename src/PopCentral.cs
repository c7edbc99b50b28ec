/*
 * Shows small shiba head pops from two fixed pools, one per screen side, in response to the static
 * PlayPop and StopPop actions that other scripts raise. Each pool is the children of a container;
 * a request takes the first inactive child, fills in id, shiba and head sprite, and records it in
 * popsActives so StopPop can find it by id and deactivate it, which returns it to the pool.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopCentral : MonoBehaviour
{
    [SerializeField] private Transform popContainerLeft;
    [SerializeField] private Transform popContainerRight;
    [SerializeField] private GameObject popPrefab;
    [SerializeField] private ShibaHeads shibaHeads;

    private GameObject[] popsLeft;
    private GameObject[] popsRight;

    public enum Side
    {
        Left,
        Right
    }

    /// <summary>
    /// Raised by other scripts; CreatePop and DestroyPop are attached only while this component is
    /// enabled.
    /// </summary>
    public static System.Action<int, GameObject, ShibaStats, Side> PlayPop;
    public static System.Action<int> StopPop;

    private List<GameObject> popsActives = new List<GameObject>();
    private void Start()
    {
        // Pools are snapshots of the containers' children in sibling order at Start; children
        // added later are not used.
        popsLeft = new GameObject[popContainerLeft.childCount];
        int i = 0;
        foreach (Transform pop in popContainerLeft)
        {
            popsLeft[i] = popContainerLeft.GetChild(i).gameObject;
            i++;
        }
        popsRight = new GameObject[popContainerRight.childCount];
        i = 0;
        foreach (Transform pop in popContainerRight)
        {
            popsRight[i] = popContainerRight.GetChild(i).gameObject;
            i++;
        }
    }

    private void OnEnable()
    {
        PlayPop += CreatePop;
        StopPop += DestroyPop;
    }
    private void OnDisable()
    {
        PlayPop -= CreatePop;
        StopPop -= DestroyPop;
    }

    void CreatePop(int id, GameObject shiba, ShibaStats stats, Side side) //receives signal
    {
        GameObject pop = GetPop(side);
        // Every slot on that side is in use, so the request is dropped and no pop appears.
        if (pop == null)
            return;
        var popLink = pop.GetComponent<PopShiba>();
        popLink.id = id;
        popLink.shiba = shiba;
        popLink.shibaSprite = shibaHeads.GetHead(stats.myClass, ref stats.fakeLevel);
        popsActives.Add(pop);
        // Fields are set before activation so they are already in place when the pop's enable
        // callbacks run.
        pop.SetActive(true);
    }

    void DestroyPop(int id)
    {
        for (int i = 0; i < popsActives.Count; i++)
        {
            if (popsActives[i].GetComponent<PopShiba>().id == id)
            {
                popsActives[i].SetActive(false);
                popsActives.RemoveAt(i);
            }
        }
    }

    private GameObject GetPop(Side side)
    {
        if (side == Side.Left)
        {
            for (int i = 0; i < popsLeft.Length; i++)
            {
                if (!popsLeft[i].activeSelf)
                {
                    return popsLeft[i];
                }
            }
        }
        else if (side == Side.Right)
        {
            for (int i = 0; i < popsRight.Length; i++)
            {
                if (!popsRight[i].activeSelf)
                {
                    return popsRight[i];
                }
            }
        }


        return null;
    }
}
