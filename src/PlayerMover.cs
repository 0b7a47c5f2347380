/*
 * Moves the player one tile per step. Each step picks the first free direction from forward,
 * right, left and back, then asks StageManager for a route to the next tile. It then walks that
 * route in a coroutine, and the coroutine's completion starts the next step, so Start begins an
 * ongoing loop. An empty route ends the loop by logging game over. Rotation is tweened separately
 * while the position follows the route segments.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class PlayerMover : MonoBehaviour
{
    [SerializeField]
    private GameObject _collisionTarget;

    [SerializeField]
    private PlayerState _playerState;

    [SerializeField]
    private PlayerAnimation _playerAnimation;

    [SerializeField]
    private PlayerItemGetter _playerItemGetter;

    [SerializeField]
    private float _moveDuration = 1.0f;

    [SerializeField]
    private float _rotateDuration = 0.25f;

    /// <summary>
    /// Any reference left unassigned falls back to this object or its own components. If the
    /// component is not there, the reference stays null.
    /// </summary>
    private void Awake()
    {
        if (_collisionTarget == null)
        {
            _collisionTarget = gameObject;
        }

        if (_playerState == null)
        {
            _playerState = GetComponent<PlayerState>();
        }

        if (_playerAnimation == null)
        {
            _playerAnimation = GetComponent<PlayerAnimation>();
        }

        if (_playerItemGetter == null)
        {
            _playerItemGetter = GetComponent<PlayerItemGetter>();
        }
    }
    void Start()
    {
        OnMoveNext();
    }

    private void OnMoveNext()
    {
        Debug.Log("OnMoveNext");

        // 前方を向いて真っすぐ進めるか
        PlayerState.Direction nextDir = PlayerState.Direction.None;
        Vector3 nextVector = Vector3.zero;
        Vector3 nextRotate = Vector3.zero;
        // 進む候補順に並んでる
        var nextDirs = new[] 
        {
            _playerState.Forward,
            _playerState.GetRotatedForward(PlayerState.Direction.East),
            _playerState.GetRotatedForward(PlayerState.Direction.West),
            _playerState.GetRotatedForward(PlayerState.Direction.South),
        };
        foreach (var dir in nextDirs)
        {
            if (_playerState.IsMovable(dir))
            {
                Debug.Log($"Set Next Dir = {dir}");
                nextDir = dir;
                nextVector = _playerState.DirectionToVector(dir);
                nextRotate = _playerState.DirectionToRotation(dir);
                break;
            }
        }

        // When all four directions are blocked, Forward keeps its value and nextPosition equals
        // currentPosition. The route is then requested from the tile to itself.
        if (nextDir != PlayerState.Direction.None)
        {
            _playerState.Turn(nextDir);
        }

        // 進んだ先のルートを取ってくる(Stageがやるのが正しいが、都合が良いのでココでやる)
        Vector3 currentPosition = transform.localPosition;
        Vector3 nextPosition = currentPosition + nextVector;
        // The route is empty unless both the current tile and the next tile have a gimmick.
        var route = StageManager.Instance.GetRoute(currentPosition, nextPosition, _moveDuration);
        if (route.Count == 0)
        {
            // ゲームオーバー
            OnGameOver();
            return;
        }

        transform.DORotate(nextRotate, _rotateDuration, RotateMode.Fast);
        // Passing OnMoveNext as the completion callback makes each finished step start the next
        // one.
        StartCoroutine(Move(route, _moveDuration, OnMoveNext));

        // モーション
        _playerAnimation.SetMoveSpeed(1.0f / _moveDuration);

        _playerItemGetter.CheckCollsion();
    }
    
    /// <summary>
    /// Walks each route segment in turn, one position per frame, and calls onComplete after the
    /// last segment.
    /// </summary>
    private IEnumerator Move(List<StageRoute> routes, float duration, System.Action onComplete)
    {
        float startTime = Time.time;

        foreach (var route in routes)
        {
            while (true)
            {
                // Durationで割った値を使う場合がある.
                float time = Time.time - startTime;
                if (time < route.Duration)
                {
                    Vector3 pos = route.GetCurrentPosition(time);
                    transform.localPosition = pos;
                }
                else
                {
                    // 最後の位置に合わせる
                    var lastPos = route.GetCurrentPosition(route.Duration);
                    transform.localPosition = lastPos;
                    break;
                }

                yield return null;
            }

            // startTime moves forward by each segment's duration instead of being reset to the
            // current time, so the overshoot carries into the next segment. For example, with two
            // 0.5 s segments and a frame at 0.52 s, the first segment snaps to its end, and in the
            // same frame the second segment is sampled at 0.02 s.
            startTime += route.Duration;
        }
        
        onComplete?.Invoke();
    }

    private void OnGameOver()
    {
        Debug.Log("ゲームオーバー");
    }
}
