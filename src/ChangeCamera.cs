/*
 * When an object tagged Player enters this trigger, the main camera's position and rotation are
 * tweened to the destination transform over the set duration.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeCamera : MonoBehaviour
{
    [SerializeField]
    private Transform _destination;

    [SerializeField]
    private float _duration = 1.0f;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag != "Player")
        {
            return;
        }

        var camTrans = Camera.main.transform;
        camTrans.DOMove(_destination.position, _duration);
        camTrans.DORotate(_destination.rotation.eulerAngles, _duration, RotateMode.Fast);
    }
}
