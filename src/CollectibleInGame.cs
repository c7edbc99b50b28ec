/*
 * Links a scene object to the collectible asset it represents.
 */
using UnityEngine;

public class CollectibleInGame : MonoBehaviour
{
    public Collectible myCollectible;
}
