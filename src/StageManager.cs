/*
 * Finds the stage gimmick under a tile with downward raycasts. It builds a move between two tiles
 * as two routes of half the duration each, one from the gimmick at each end, meeting at the
 * midpoint.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StageManager : SingletonMonoBehaviour<StageManager>
{
    /// <summary>
    /// The point one unit above is checked first, then the tile itself. The first gimmick found is
    /// returned, or null if there is none.
    /// </summary>
    public StageGimmic GetGimmic(Vector3 position)
    {
        // Gimmicは判定の都合上少し浮かせるので、下方向へRaycastし、適切な位置のギミックを取得する
        {
            var gimmic = GetHit(position + Vector3.up);
            if (gimmic != null)
            {
                return gimmic;
            }
        }

        {
            var gimmic = GetHit(position);
            if (gimmic != null)
            {
                return gimmic;
            }
        }

        return null;
    }

    public List<StageRoute> GetRoute(Vector3 from, Vector3 to, float duration)
    {
        List<StageRoute> routes = new List<StageRoute>();
        var fromGimmic = GetGimmic(from);
        var toGimmic = GetGimmic(to);

        var middle = Vector3.Lerp(from, to, 0.5f);  // 中継地点
        // If either tile lacks a gimmick, the list stays empty. For example, a move from (0,0,0)
        // to (1,0,0) with a duration of 1 gives two 0.5 s routes that meet at (0.5,0,0).
        if (fromGimmic != null && toGimmic != null)
        {
            routes.AddRange(fromGimmic.GetRoute(from, middle, duration / 2));
            routes.AddRange(toGimmic.GetRoute(middle, to, duration / 2));
        }

        return routes;
    }

    private StageGimmic GetHit(Vector3 position)
    {
        // The ray starts half a unit above the point and goes down one unit, so it covers half a
        // unit on each side. It hits the Obstacle and Gimmic layers, and hits that have no
        // StageGimmic are skipped.
        var hits = Physics.RaycastAll(position + Vector3.up / 2, Vector3.down, 1.0f, (1 << LayerMask.NameToLayer("Obstacle")) | (1 << LayerMask.NameToLayer("Gimmic")));
        if (hits.Length > 0)
        {
            foreach (var hit in hits)
            {
                var gimmic = hit.collider.GetComponent<StageGimmic>();
                if (gimmic != null)
                {
                    return gimmic;
                }
            }
        }

        return null;
    }
    
}
