/*
 * Builds random character names from three name columns per sex. On the first GenRandomName call
 * InitRandomData counts the non-empty entries in each column, and every draw then picks a random
 * row below that count and joins the first, middle and last parts. The table is built with an
 * empty key field, so its rows are reached only by index.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

[Serializable]
public class Configtb_role_nameLine
{
    public string firstname_male;
    public string middlename_male;
    public string lastname_male;
    public string firstname_female;
    public string middlename_female;
    public string lastname_female;
}
public class Configtb_role_name : ConfigBase<Configtb_role_nameLine>
{
    /// <summary>
    /// Set before InitRandomData runs, so the counts are computed once per instance and never
    /// refreshed.
    /// </summary>
    private bool _initialized;
    private int _male_first_num;
    private int _male_middle_num;
    private int _male_last_num;
    private int _female_first_num;
    private int _female_middle_num;
    private int _female_last_num;
    private Dictionary<string, int> _random_map;

    Configtb_role_name()
        : base("")
    {
    }

    /// <summary>
    /// sex 1 draws from the male columns and any other value draws from the female ones; an empty
    /// string comes back when no rows are loaded.
    /// </summary>
    public string GenRandomName(int sex)
    {
        if (m_dataArr == null || m_dataArr.Length <= 0)
        {
            return "";
        }

        if (!_initialized)
        {
            _initialized = true;
            InitRandomData();
        }

        string first = "";
        string middle = "";
        string last = "";
        if (sex == 1)
        {
            // UnityEngine.Random.Range with ints excludes its upper bound, so with 3 male first
            // names the index is 0, 1 or 2. This expects a column's non-empty names to fill its
            // top rows, and it redraws while the picked cell is empty. A column whose count is
            // zero is skipped and leaves that part empty.
            while (string.IsNullOrEmpty(first) && _male_first_num > 0)
            {
                first = m_dataArr[UnityEngine.Random.Range(0, _male_first_num)].firstname_male;
            }

            while (string.IsNullOrEmpty(middle) && _male_middle_num > 0)
            {
                middle = m_dataArr[UnityEngine.Random.Range(0, _male_middle_num)].middlename_male;
            }

            while (string.IsNullOrEmpty(last) && _male_last_num > 0)
            {
                last = m_dataArr[UnityEngine.Random.Range(0, _male_last_num)].lastname_male;
            }
        }
        else
        {
            while (string.IsNullOrEmpty(first) && _female_first_num > 0)
            {
                first = m_dataArr[UnityEngine.Random.Range(0, _female_first_num)].firstname_female;
            }

            while (string.IsNullOrEmpty(middle) && _female_middle_num > 0)
            {
                middle = m_dataArr[UnityEngine.Random.Range(0, _female_middle_num)].middlename_female;
            }

            while (string.IsNullOrEmpty(last) && _female_last_num > 0)
            {
                last = m_dataArr[UnityEngine.Random.Range(0, _female_last_num)].lastname_female;
            }
        }

        // Parts are joined with no separator, so first "A" and last "B" with no middle give "AB".
        return first + middle + last;
    }

    /// <summary>
    /// Counts rather than collects entries, so each draw uses row indices directly; every counter
    /// is reset to zero before counting.
    /// </summary>
    void InitRandomData()
    {
        _male_first_num = 0;
        _male_middle_num = 0;
        _male_last_num = 0;
        _female_first_num = 0;
        _female_middle_num = 0;
        _female_last_num = 0;

        if (m_dataArr != null && m_dataArr.Length > 0)
        {
            for (var i = 0; i < m_dataArr.Length; i++)
            {
                var line = m_dataArr[i];
                if (!string.IsNullOrEmpty(line.firstname_male))
                {
                    _male_first_num++;
                }
                if (!string.IsNullOrEmpty(line.middlename_male))
                {
                    _male_middle_num++;
                }
                if (!string.IsNullOrEmpty(line.lastname_male))
                {
                    _male_last_num++;
                }
                if (!string.IsNullOrEmpty(line.firstname_female))
                {
                    _female_first_num++;
                }
                if (!string.IsNullOrEmpty(line.middlename_female))
                {
                    _female_middle_num++;
                }
                if (!string.IsNullOrEmpty(line.lastname_female))
                {
                    _female_last_num++;
                }
            }
        }
    }

}
