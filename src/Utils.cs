using UnityEngine;

public static class Utils
{
    /// <summary>
    /// True where the point lies at most radius from center in x and y.
    /// </summary>
    public static bool InsideCircle(Vector3 point, Vector3 center, float radius)
    {
        float dx = point.x - center.x;
        float dy = point.y - center.y;
        return dx * dx + dy * dy <= radius * radius;
    }
}
