/*
 * Declares the options for a coin spin's offset mode and the axis combinations that a
 * position-based offset can use.
 */
using UnityEngine;

namespace CoinPack1
{
    public enum CoinSpinOffsetType
    {
        No_Offset,
        Random_Offset,
        By_Position,
        Custom
    };

    public enum CoinSpinPositionOffsetAxis
    {
        X_Axis,
        Y_Axis,
        Z_Axis,
        X_Y_Axis,
        Z_Y_Axis,
        X_Z_Axis,
        X_Y_Z_Axis
    };
}
