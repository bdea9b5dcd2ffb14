/*
 * Holds one box-table row that ConfigBase fills by column name. GetRewardRange reads the JSON in
 * reward into a currency key with a minimum and a maximum amount, and it caches the result in
 * _reward_range.
 */
using UnityEngine;
using System;

[Serializable]
public class BoxLine
{
	public int id;     //宝箱ID
	public int type;     //宝箱类型(1.普通宝箱，2.超级宝箱)
	public int grade;     //优先级
	public string name;     //宝箱名
	public string box_icon;     //宝箱图片
	public int[] level;     //宝箱开出等级限制(min and max)
	public int[] cost;     //开出消耗(id, quantity)
	public string icon;     //界面显示图片
	public int time;     //打开花费时间
	public string reward;     //打开奖励组

	private KeyValue<int, int, int> _reward_range;	// key:货币  value:最小数   value2:最大数
	public KeyValue<int, int, int> GetRewardRange(EnumMallMoneyType value = EnumMallMoneyType.none)
	{
		// The cached range is reused when value is none or equals the stored key. Any other
		// currency makes the reward string be parsed again from scratch.
		if (this._reward_range != null)
		{
			//参数为none, 或者此次判断的货币种类和上次的一样, 
			if (value == EnumMallMoneyType.none || this._reward_range.key == (int)value)
			{
				return _reward_range;
			}
		}
		//完成重新解析 和初始化
		this._reward_range = new KeyValue<int, int, int>();
		try
		{
			//key表示货币类型
			LitJson.JsonData data = LitJson.JsonMapper.ToObject(this.reward);
			// Only the first entry of the reward array is read, in the form [key, [[n,...],...]].
			// For example, [[3,[[100,1],[250,2],[50,1]]]] gives key 3, value 50 and value2 250.
			if (data.IsArray && 0 != data.Count)
			{
				data = data[0];
				if (data.IsArray && data.Count >= 2)
				{
					//key为第一个值
					this._reward_range.key = (int)data[0];
					data = data[1];
					if (data.IsArray && 0 != data.Count)
					{
						for (int i = 0; i < data.Count; i++)
						{
							// A 0 in value or value2 counts as unset, so the first entry seeds
							// both bounds.
							if (this._reward_range.value == 0 || this._reward_range.value > (int)data[i][0])
							{
								this._reward_range.value = (int)data[i][0];
							}
							if (this._reward_range.value2 == 0 || this._reward_range.value2 < (int)data[i][0])
							{
								this._reward_range.value2 = (int)data[i][0];
							}
						}
					}
				}
			}
		}
		catch (Exception)
		{
		}
		// JSON errors are swallowed, so a bad string returns whatever fields were set before the
		// failure.
		return this._reward_range;
	}

	public BoxLine(){}
}
