/*
 * Club department table indexed by id. Its rows are looked up with the id type * 100 + level, and
 * the department 1 rows at the start of the table are scanned for level limits.
 */
using UnityEngine;

public class Configtb_club_department : ConfigBase<Configtb_club_departmentLine>
{
	private Configtb_club_department() : base( "id" )
	{
		
	}

	public Configtb_club_departmentLine GetDepartmentLine(int type, int level)
	{
		// For example, type 2 and level 15 give key 215. It returns null when the table has no
		// such row.
		Configtb_club_departmentLine line = GetLine(type * 100 + level);
		return line;
	}

	/// <summary>
	/// 获取秘密特训的最大等级
	/// </summary>
	public int GetSecretMaxLevel()
	{
        //level代表综合特训等级 综合特训最大等级 = 秘密特训最大等级 value=综合特训最低可达到的级数
        int maxLevel = 0;
        int level = 0;
		// Only the leading run of department 1 rows is scanned, and the loop stops at the first
		// other department. The result is the highest level seen, or 0 if the first row is not
		// department 1.
		int dataCount = m_dataArr.Length;
		for (int i = 0; i < dataCount; i++)
		{
            if (m_dataArr[i].department != 1)
            {
                //前面数据为秘密特训
                break;
            }
			if (m_dataArr[i].level > level)
			{
				level = m_dataArr[i].level;
				maxLevel = m_dataArr[i].level;
			}
		}

		return maxLevel;
	}

    /// <summary>
    /// 获取其他部门的最大等级
    /// </summary>
    /// <param name="level">综合特训等级</param>
    public int GetOtherDepartMaxLevel(int level)
    {
        // Reads the department 1 row at that level. Its value field is returned, or 0 when the row
        // is missing.
        Configtb_club_departmentLine line = GetDepartmentLine(1, level);
        if (line != null)
        {
            return line.value;
        }
        return 0;
    }


    /// <summary>
    /// 获取综合特训等级限制
    /// </summary>
    /// <param name="aimLevel"> 要学习的特训目标 </param>
    public int GetSecretLimitLevel(int aimLevel)
    {
        int level = 0;
        int dataCount = m_dataArr.Length;
        for (int i = 0; i < dataCount; i++)
        {
            // The first department 1 row in table order whose value reaches aimLevel decides the
            // result. For example, with value 3 at level 1 and value 5 at level 2, aimLevel 4
            // returns 2. It returns 0 when no row qualifies.
            if (m_dataArr[i].department == 1 && m_dataArr[i].value >= aimLevel)
            {
                level = m_dataArr[i].level;
                break;
            }
        }

        return level;
    }
}
