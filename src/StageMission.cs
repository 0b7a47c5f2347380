using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Counts down the remaining coins on the singleton. When the count reaches exactly zero, the
/// stage-clear object is shown.
/// </summary>
public class StageMission : SingletonMonoBehaviour<StageMission>
{
    [SerializeField]
    private GameObject _stageClear;

    [SerializeField]
    private int _remainCoin = 7;

    public static void AddCoin()
    {
        StageMission.Instance._remainCoin--;

        // Later calls take the count below zero and do not show the object again.
        if (StageMission.Instance._remainCoin == 0)
        {
            StageMission.Instance._stageClear?.SetActive(true);
        }
    }
}
