using UnityEngine;

public static class MathTool
{
    /// <summary>
    /// 求点到直线距离
    /// </summary>
    /// <param name="point"></param>
    /// <param name="lineStart"></param>
    /// <param name="lineEnd"></param>
    /// <returns></returns>
    public static float DistancePointLine(Vector3 point, Vector3 lineStart, Vector3 lineEnd)
    {
        // Ray normalizes the direction, so this is the distance to the infinite line, not the
        // segment. E.g. line (0,0,0)-(2,0,0) and point (5,3,0) give 3.
        Ray r = new Ray(lineStart, lineEnd - lineStart);
        return Vector3.Cross(r.direction, point - r.origin).magnitude;
    }

    /// <summary>
    /// 判断两个值是否在一定误差内相等
    /// </summary>
    /// <param name="val"></param>
    /// <param name="standVal">判断标准值</param>
    /// <param name="offset">误差</param>
    /// <returns></returns>
    public static bool InRange(float val,float standVal,float offset)
    {
        // Bounds are inclusive: val 1.5, standVal 1 and offset 0.5 give true. A negative offset
        // always gives false.
        if (val > standVal+offset || val < standVal-offset)
            return false;
        return true;
    }

    /// <summary>
    /// 判定一个值是否在范围之内，误差比对向量每个分量的误差。
    /// </summary>
    /// <param name="val">值</param>
    /// <param name="standVal">比对值</param>
    /// <param name="offset">误差</param>
    /// <returns></returns>
    public static bool InRange(Vector3 val,Vector3 standVal,Vector3 offset)
    {
        // Each axis is checked on its own, so this is a box test, not a distance test.
        if (InRange(val.x, standVal.x, offset.x)
        &&(InRange(val.y, standVal.y, offset.y))
        &&(InRange(val.z, standVal.z, offset.z)))
        {
            return true;
        }      
        return false;
    }
}
