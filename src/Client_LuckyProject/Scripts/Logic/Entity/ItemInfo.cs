/*
 * Turns a limit timestamp into the time left, packed into one float as days plus hours and
 * minutes.
 */
using System;

public class ItemInfo
{
    public int ID;
    public int cnt;
    public float day;

    public static float TimeLimitToTime(uint timeLimit)
    {
        DateTime now = TimeUtil.GetNowTime();
        DateTime last = TimeUtil.GetTime(timeLimit);
        TimeSpan dayDiff = last - now;
        float num = 0f;
        // The value reads as days, then hours in two decimal digits, then minutes in two more. For
        // example, 2 days 5 hours 30 minutes gives 2.053. Any time already past gives a negative
        // value.
        num = dayDiff.Days + dayDiff.Hours * 0.01f + dayDiff.Minutes * 0.0001f;
        return num;
    }
}
