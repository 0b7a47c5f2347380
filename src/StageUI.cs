/*
 * Shows the stage-clear object when OnStageClear is called.
 */
using UnityEngine;

public class StageUI : MonoBehaviour
{
    [SerializeField]
    private GameObject _stageClear;

    public void OnStageClear()
    {
        _stageClear.SetActive(true);
    }
}
