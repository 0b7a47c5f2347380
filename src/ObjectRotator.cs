using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    [SerializeField]
    private Vector3 _rotateSpeed = Vector3.zero;

    private Vector3 _eulerAngles;

    void Start()
    {
        _eulerAngles = transform.localRotation.eulerAngles;
    }

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second on each axis. For example, 90 on Y turns a quarter per
        // second.
        // The angles are kept here, as read back from the rotation they would stop near 90 on X.
        _eulerAngles += _rotateSpeed * Time.deltaTime;
        transform.localRotation = Quaternion.Euler(_eulerAngles);
    }
}
