using protobuf;
using System.Collections.Generic;

public class EventModel : Singleton<EventModel>
{
	private Dictionary<int, List<CActivityInf>> _data = new Dictionary<int, List<CActivityInf>>();

	private bool CheckJoin(CActivityInf data)
	{
		return data != null;
	}

	public CActivityInf GetOpenActivity(EEventName value)
	{
		CActivityInf result = null;
		bool flag = value != EEventName.None && this._data.ContainsKey((int)value);
		if (flag)
		{
			bool flag2 = this._data[(int)value].Count > 0;
			if (flag2)
			{
				result = this._data[(int)value][0];
			}
			else
			{
				result = null;
			}
		}
		return result;
	}

	private CActivityInf GetOpenActivity(int code)
	{
		CActivityInf result = null;
		foreach (KeyValuePair<int, List<CActivityInf>> current in this._data)
		{
			List<CActivityInf> value = current.Value;
			for (int i = 0; i < value.Count; i++)
			{
				bool flag = (long)(ulong)value[i].nID == (long)code;
				if (flag)
				{
					result = value[i];
					break;
				}
			}
			bool flag2 = result != null;
			if (flag2)
			{
				break;
			}
		}
		return result;
	}

	public bool CanJoin(EEventName value)
	{
		return this.CheckJoin(this.GetOpenActivity(value));
	}

	public bool CanJoin(int code)
	{
		bool result = false;
		bool flag = code > 0;
		if (flag)
		{
			result = this.CheckJoin(this.GetOpenActivity(code));
		}
		return result;
	}

	public bool IsActive(EEventName value)
	{
		return this._data.ContainsKey((int)value) && this._data[(int)value].Count > 0;
	}

	public CActivityInf[] GetOpenActivites()
	{
		List<CActivityInf> list = new List<CActivityInf>();
		foreach (KeyValuePair<int, List<CActivityInf>> current in Singleton<EventModel>.Instance._data)
		{
			list.AddRange(current.Value);
		}
		return list.ToArray();
	}

	public void ReqData()
	{
		NetLayer.Send(new req_activity_inf());
	}

	private static void Rec_activity_inf(rec_activity_inf rmo)
	{
		Singleton<EventModel>.Instance._data.Clear();
		Configtb_activities config = ConfigManager.GetConfig<Configtb_activities>();
		for (int i = 0; i < rmo.nActivities.Count; i++)
		{
			TDActivitiesLine line = config.GetLine((int)rmo.nActivities[i].nID);
			bool flag = line != null;
			if (flag)
			{
				bool flag2 = !Singleton<EventModel>.Instance._data.ContainsKey(line.number);
				if (flag2)
				{
					Singleton<EventModel>.Instance._data[line.number] = new List<CActivityInf>();
				}
				Singleton<EventModel>.Instance._data[line.number].Add(rmo.nActivities[i]);
			}
		}
	}

	private static void Rec_activity_open(rec_activity_open rmo)
	{
		TDActivitiesLine line = ConfigManager.GetConfig<Configtb_activities>().GetLine((int)rmo.nID);
		bool flag = line == null;
		if (!flag)
		{
			bool flag2 = !Singleton<EventModel>.Instance._data.ContainsKey(line.number);
			if (flag2)
			{
				Singleton<EventModel>.Instance._data[line.number] = new List<CActivityInf>();
			}
			List<CActivityInf> list = Singleton<EventModel>.Instance._data[line.number];
			int num = -1;
			for (int i = 0; i < list.Count; i++)
			{
				bool flag3 = (long)((ulong)list[i].nID) == (long)line.id;
				if (flag3)
				{
					num = i;
				}
			}
			bool flag4 = num != -1;
			if (flag4)
			{
				CActivityInf cActivityInf = list[num];
				cActivityInf.nStartTime = rmo.nStartTime;
				cActivityInf.nEndTime = rmo.nEndTime;
			}
			else
			{
				list.Add(new CActivityInf
				{
					nID = rmo.nID,
					nKey = rmo.nKey,
					nStartTime = rmo.nStartTime,
					nEndTime = rmo.nEndTime
				});
			}
		}
	}

	private static void Rec_activity_close(rec_activity_close rmo)
	{
		int num = -1;
		foreach (KeyValuePair<int, List<CActivityInf>> current in Singleton<EventModel>.Instance._data)
		{
			List<CActivityInf> value = current.Value;
			for (int i = 0; i < value.Count; i++)
			{
				bool flag = value[i].nID == rmo.nID;
				if (flag)
				{
					num = i;
				}
			}
			bool flag2 = num != -1;
			if (flag2)
			{
				value.RemoveAt(num);
				break;
			}
		}
	}
}
