/*
 * Destroys its object once it falls below y = -100 or once its particle system, if it has one, has
 * stopped.
 */
using UnityEngine;

namespace CoinPack1 {
    public class SelfDestruct : MonoBehaviour {
        ParticleSystem ps;

        private void Awake() {
            ps = GetComponent<ParticleSystem>();
        }

        private void Update() {
            if (transform.position.y < -100f) Destroy(gameObject);
            if (ps && ps.isStopped) Destroy(gameObject);
        }
    }
}
