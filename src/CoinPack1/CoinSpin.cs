/*
 * Spins the object about its Y axis, after a starting rotation set in Start so that coins need not
 * spin in step.
 */
using UnityEngine;

namespace CoinPack1{
public class CoinSpin : MonoBehaviour {
    public CoinSpinOffsetType offset;
    public float spinOffset = 0;
    public float spinSpeed = 0.5f;
    public CoinSpinPositionOffsetAxis axis = CoinSpinPositionOffsetAxis.X_Y_Axis;

    private void Start() {
        switch (offset) {
            case CoinSpinOffsetType.No_Offset: spinOffset = 0; break;
            case CoinSpinOffsetType.Random_Offset: spinOffset = Random.value * 360; break;
            case CoinSpinOffsetType.By_Position:
                // Except the three-axis case, which multiplies by a tangent and has no bound,
                // these offsets lie between -1 and 1 degree, far smaller than the 0 to 360 range
                // of the random case.
                switch (axis) {
                    case CoinSpinPositionOffsetAxis.X_Axis: spinOffset = Mathf.Sin(transform.position.x); break;
                    case CoinSpinPositionOffsetAxis.Y_Axis: spinOffset = Mathf.Sin(transform.position.y); break;
                    case CoinSpinPositionOffsetAxis.Z_Axis: spinOffset = Mathf.Sin(transform.position.z); break;
                    case CoinSpinPositionOffsetAxis.X_Y_Axis: spinOffset = Mathf.Sin(transform.position.x) * Mathf.Cos(transform.position.y); break;
                    case CoinSpinPositionOffsetAxis.Z_Y_Axis: spinOffset = Mathf.Sin(transform.position.z) * Mathf.Cos(transform.position.y); break;
                    case CoinSpinPositionOffsetAxis.X_Z_Axis: spinOffset = Mathf.Sin(transform.position.x) * Mathf.Cos(transform.position.z); break;
                    case CoinSpinPositionOffsetAxis.X_Y_Z_Axis: spinOffset = Mathf.Sin(transform.position.x) * Mathf.Cos(transform.position.y) * Mathf.Tan(transform.position.z); break;
                }
                break;
            default: break;
        }
        transform.Rotate(new Vector3(0, spinOffset, 0));
    }

    private void Update() {
        // spinSpeed is full turns per second: at 0.5 and 60 frames per second, each frame adds 3
        // degrees.
        transform.Rotate(new Vector3(0, Time.deltaTime * spinSpeed * 360, 0));
    }
}
}
