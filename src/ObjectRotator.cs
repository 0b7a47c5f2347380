using UnityEngine;

public class ObjectRotator : MonoBehaviour
{
    [SerializeField]
    private Vector3 _rotateSpeed = Vector3.zero;

    // Update is called once per frame
    void Update()
    {
        // Speed is degrees per second on each axis. For example, 90 on Y turns a quarter per
        // second.
        Vector3 eulerAngles = transform.localRotation.eulerAngles;
        eulerAngles += _rotateSpeed * Time.deltaTime;
        transform.localRotation = Quaternion.Euler(eulerAngles);
    }
}
