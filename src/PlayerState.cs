/*
 * Holds the player's facing as one of four compass directions, and converts a direction to a
 * one-unit step vector or a Y rotation. Turns wrap around in the order North, East, South, West.
 * IsMovable checks one unit ahead with a raycast against the Obstacle layer.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour
{
    /// <summary>
    /// Num counts the four real directions and is the modulus for wrapping. None marks that no
    /// direction was chosen.
    /// </summary>
    public enum Direction
    {
        North,  // 北. Z+
        East,   // 東. X+
        South,  // 南. Z-
        West,   // 西. X-
        Num,
        
        None = -1,
    }

    [SerializeField]
    private Vector3 _collisionOffset = Vector3.zero;

    public Direction Forward { get; private set; }
    public Vector3 Offset { get => _collisionOffset; }

    /// <summary>
    /// 向いている方向から、回転した状態で進む方向を出す
    /// </summary>
    public Direction GetRotatedForward(Direction addDir)
    {
        // addDir counts as clockwise quarter turns. For example, facing East (1) plus West (3)
        // gives 4, and 4 mod 4 = 0 is North, which is a left turn.
        int addDirIndex = (int)Forward + (int)addDir;
        addDirIndex %= (int)Direction.Num;

        return (Direction)addDirIndex;
    }

    public Vector3 DirectionToVector(Direction dir)
    {
        Vector3 vec = Vector3.zero;
        // Num and None fall through the switch and give the zero vector.
        switch (dir)
        {
            case Direction.North:
                vec = new Vector3(0, 0, 1.0f);
                break;
            case Direction.East:
                vec = new Vector3(1.0f, 0, 0);
                break;
            case Direction.South:
                vec = new Vector3(0, 0, -1.0f);
                break;
            case Direction.West:
                vec = new Vector3(-1.0f, 0, 0);
                break;
        }

        return vec;
    }

    public Vector3 DirectionToRotation(Direction dir)
    {
        Vector3 vec = Vector3.zero;
        // The yaw is in degrees clockwise from North. A Y rotation of +90 turns Z+ toward X+,
        // which matches East.
        switch (dir)
        {
            case Direction.North:
                vec = new Vector3(0.0f, 0.0f, 0.0f);
                break;
            case Direction.East:
                vec = new Vector3(0.0f, 90.0f, 0.0f);
                break;
            case Direction.South:
                vec = new Vector3(0.0f, 180.0f, 0.0f);
                break;
            case Direction.West:
                vec = new Vector3(0.0f, 270.0f, 0.0f);
                break;
        }

        return vec;
    }

    /// <summary>
    /// 前方向のベクトルを返す
    /// </summary>
    public Vector3 ForwardVector => DirectionToVector(Forward);

    /// <summary>
    /// 右へ旋回
    /// </summary>
    public void TurnRight()
    {
        int forward = (int)Forward;
        int num = (int)Direction.Num;
        // For example, West (3) + 1 = 4 reaches Num and wraps to 0, which is North.
        ++forward;
        if (forward >= num)
        {
            forward -= num;
        }

        Forward = (Direction)forward;
    }

    /// <summary>
    /// 左へ旋回
    /// </summary>
    public void TurnLeft()
    {
        int forward = (int)Forward;
        int num = (int)Direction.Num;
        // For example, North (0) - 1 = -1 wraps to 3, which is West.
        --forward;
        if (forward < 0)
        {
            forward += num;
        }

        Forward = (Direction)forward;
    }

    public void Turn(Direction dir)
    {
        Forward = dir;
    }

    public bool IsMovable(Direction dir)
    {
        // The direction is blocked when a ray of length 1, one tile step, cast from the position
        // shifted by the collision offset, hits an Obstacle layer collider.
        return Physics.Raycast(transform.localPosition + _collisionOffset, DirectionToVector(dir), 1.0f, 1 << LayerMask.NameToLayer("Obstacle")) == false;
    }
}
