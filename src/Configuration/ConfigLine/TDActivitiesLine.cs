/*
 * Holds one activities row and turns its JSON reward string into number pairs on the first call to
 * GetRewardData, then caches the result.
 */
using UnityEngine;
using System;

[Serializable]
public class TDActivitiesLine
{
	public int id;
	public int number;     //活动序号（点击之后需要通过这个跳转到主活动界面的序号）
	public string rule;     //游戏规则
	public int times;     //用户参与的次数（满足次数之后显示为完成状态）
	public int[] condition;     //条件
	public string reward;     //奖励
	public string product_id;     //奖励会员的产品ID
	public string icon;     //活动图标

	private KeyValue<int, int>[] _reward_data;
	public KeyValue<int, int>[] GetRewardData()
	{
		// The cache is built once. For example, "[[1,2],[3,4]]" gives pairs (1,2) and (3,4). A
		// null, empty or non-array reward is cached as a zero-length array, so the string is not
		// parsed again.
		if (this._reward_data == null)
		{
			if (!string.IsNullOrEmpty(reward))
			{
				// Parse errors are not caught here and reach the caller.
				LitJson.JsonData data = LitJson.JsonMapper.ToObject(this.reward);
				if (data.IsArray && 0 != data.Count)
				{
					_reward_data = new KeyValue<int, int>[data.Count];
					for (int i = 0; i < data.Count; i++)
					{
						_reward_data[i] = new KeyValue<int, int>( (int)data[i][0], (int)data[i][1] );
					}
				}
			}
			if (_reward_data == null)
			{
				_reward_data = new KeyValue<int, int>[0];
			}
		}
		return this._reward_data;
	}

	public TDActivitiesLine(){}
}
