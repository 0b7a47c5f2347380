/*
 * Passes trigger contacts with item objects on to the item's own collision handler. If no
 * PlayerState is assigned, one on the same object is used.
 */
using UnityEngine;

public class PlayerItemGetter : MonoBehaviour
{
    [SerializeField]
    private PlayerState _playerState;

    private void Awake()
    {
        if (_playerState == null)
        {
            _playerState = GetComponent<PlayerState>();
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        // Colliders that have no ItemObject are ignored.
        ItemObject obj = other.GetComponent<ItemObject>();

        if (obj == null)
        {
            return;
        }

        obj.OnCollision();
    }

    public void CheckCollsion()
    {
    }
}
