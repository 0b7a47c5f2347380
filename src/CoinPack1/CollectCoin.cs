/*
 * Destroys the coin and spawns collectionEffect at its position when a collider whose layer bit is
 * set in collectors enters its trigger.
 */
using UnityEngine;

namespace CoinPack1 {
    public class CollectCoin : MonoBehaviour{
        public GameObject collectionEffect;
        [Tooltip("Which layers can collect this coin?")]
        public LayerMask collectors;

        private void OnTriggerEnter(Collider other) {
            var layerMask = (1 << other.gameObject.layer);

            if((layerMask & collectors.value) != 0){
                Instantiate(collectionEffect, transform.position, Quaternion.identity);
                Destroy(gameObject);
            }           
        }
    }
}
