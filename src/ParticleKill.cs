/*
 * Destroys its own object one second after its particle system's duration.
 */
using UnityEngine;

public class ParticleKill : MonoBehaviour
{
    ParticleSystem ps;
    void Start()
    {
        ps = GetComponent<ParticleSystem>();

        Destroy(gameObject, ps.main.duration + 1f) ;
    }
}
