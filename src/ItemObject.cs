using UnityEngine;

/// <summary>
/// ステージのコイン. Counted and removed when the player touches it.
/// </summary>
public class ItemObject : MonoBehaviour
{
    public void OnCollision()
    {
        StageMission.AddCoin();
        Destroy(gameObject);
    }
}
