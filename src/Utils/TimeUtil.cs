using System;
using System.Text;

/// <summary>
/// 时间工具: 时间戳(1970-01-01 UTC 起的秒数)与本地时间的换算、倒计时/时长的格式化
/// </summary>
public static class TimeUtil
{
    public const int HOUR_TO_SEC = 3600;
    public const int DAY_TO_SEC = 86400;
    public const int SECONDS_PER_DAY = DAY_TO_SEC;

    /// <summary>
    /// 每日重置时间(本地时间 5 点)
    /// </summary>
    private const int RESET_HOUR = 5;

    private static readonly DateTime m_epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// 当前本地时间
    /// </summary>
    public static DateTime GetNowTime()
    {
        return DateTime.Now;
    }

    /// <summary>
    /// 当前时间戳(秒)
    /// </summary>
    public static int GetNowTimeStamp()
    {
        return ToStamp(DateTime.UtcNow);
    }

    /// <summary>
    /// 时间戳(秒) 转为本地时间
    /// </summary>
    public static DateTime GetTime(long stamp)
    {
        return m_epoch.AddSeconds(stamp).ToLocalTime();
    }

    /// <summary>
    /// 从时间戳 stamp 到现在经过的时间
    /// </summary>
    public static TimeSpan GetPassTime(int stamp)
    {
        return DateTime.UtcNow - m_epoch.AddSeconds(stamp);
    }

    /// <summary>
    /// 下一次每日重置(本地 5 点)的时间戳
    /// </summary>
    public static uint GetNextResetStamp()
    {
        DateTime now = DateTime.Now;
        DateTime reset = now.Date.AddHours(RESET_HOUR);
        if (now >= reset)
            reset = reset.AddDays(1);
        return (uint)ToStamp(reset.ToUniversalTime());
    }

    /// <summary>
    /// 时间戳取整到当天 0 点(本地时间)
    /// </summary>
    public static int Floor(int stamp)
    {
        DateTime day = GetTime(stamp).Date;
        return ToStamp(day.ToUniversalTime());
    }

    /// <summary>
    /// 秒数换算成天数(不足一天按一天)
    /// </summary>
    public static int GetDayTime(long seconds)
    {
        if (seconds <= 0)
            return 0;
        return (int)((seconds + DAY_TO_SEC - 1) / DAY_TO_SEC);
    }

    /// <summary>
    /// 秒数换算成小时数(保留一位小数)
    /// </summary>
    public static float GetHourTime(long seconds)
    {
        return (float)Math.Round(seconds / (double)HOUR_TO_SEC, 1);
    }

    /// <summary>
    /// 格式化时长
    /// </summary>
    /// <param name="seconds">秒数(小于 0 按 0 处理)</param>
    /// <param name="type">
    /// 显示的单位: 0=天/时/分/秒(从最大的非 0 单位起); 1=分/秒; 2=时/分; 3=时/分/秒; 4=天/时/分.
    /// 最大单位之上的部分折算进最大单位(如 type=1 时 2 小时显示为 120 分)
    /// </param>
    /// <param name="useUnitName">true: 中文单位(如 "1小时5分"); false: 冒号格式(如 "01:05:00")</param>
    /// <param name="maxCount">中文单位格式时最多显示几个单位(从第一个非 0 单位起, 末尾的 0 单位省略)</param>
    public static string FormatTime(int seconds, uint type = 0, bool useUnitName = true, int maxCount = 2)
    {
        if (seconds < 0)
            seconds = 0;

        // 单位顺序: 天, 时, 分, 秒
        int first, last;
        switch (type)
        {
            case 1: first = 2; last = 3; break;
            case 2: first = 1; last = 2; break;
            case 3: first = 1; last = 3; break;
            case 4: first = 0; last = 2; break;
            default: first = 0; last = 3; break;
        }

        long[] parts = SplitTime(seconds, first, last);

        if (!useUnitName)
        {
            StringBuilder colon = new StringBuilder();
            int start = first;
            // 自动格式下没有天数时不显示天
            if (type == 0 && parts[0] == 0)
                start = 1;
            for (int i = start; i <= last; i++)
            {
                if (i == 0)
                {
                    colon.Append(parts[0]).Append(UNIT_NAMES[0]);
                    continue;
                }
                if (colon.Length > 0 && i > 1)
                    colon.Append(':');
                colon.Append(parts[i].ToString("00"));
            }
            return colon.ToString();
        }

        int begin = first;
        while (begin < last && parts[begin] == 0)
            begin++;
        int end = Math.Min(last, begin + Math.Max(maxCount, 1) - 1);
        while (end > begin && parts[end] == 0)
            end--;

        StringBuilder sb = new StringBuilder();
        for (int i = begin; i <= end; i++)
        {
            sb.Append(parts[i]).Append(UNIT_NAMES[i]);
        }
        return sb.ToString();
    }

    private static readonly string[] UNIT_NAMES = { "天", "小时", "分", "秒" };
    private static readonly int[] UNIT_SECONDS = { DAY_TO_SEC, HOUR_TO_SEC, 60, 1 };

    /// <summary>
    /// 把秒数拆成 [天, 时, 分, 秒], 只使用 first..last 之间的单位, 不足最小单位的部分舍去
    /// </summary>
    private static long[] SplitTime(long seconds, int first, int last)
    {
        long[] parts = new long[4];
        long rest = seconds;
        for (int i = first; i <= last; i++)
        {
            parts[i] = rest / UNIT_SECONDS[i];
            rest -= parts[i] * UNIT_SECONDS[i];
        }
        return parts;
    }

    private static int ToStamp(DateTime utc)
    {
        return (int)(utc - m_epoch).TotalSeconds;
    }
}
