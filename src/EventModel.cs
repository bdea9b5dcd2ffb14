/*
 * Keeps the open activities grouped under the number field of their tb_activities config line.
 * Rec_activity_inf rebuilds the whole map from a full list. Rec_activity_open adds or updates one
 * entry, and Rec_activity_close removes one. Lookups by EEventName read the group keyed by the
 * enum's integer value and take its first entry. Lookups by int code search every group for a
 * matching nID.
 */
using protobuf;
using System.Collections.Generic;

public class EventModel : Singleton<EventModel>
{
	/// <summary>
	/// Activities whose ID has no config line are never stored here.
	/// </summary>
	private Dictionary<int, List<CActivityInf>> _data = new Dictionary<int, List<CActivityInf>>();

	private bool CheckJoin(CActivityInf data)
	{
		return data != null;
	}

	/// <summary>
	/// EEventName.None, a missing group and an empty group all give null.
	/// </summary>
	public CActivityInf GetOpenActivity(EEventName value)
	{
		CActivityInf result = null;
		if (value != EEventName.None && this._data.ContainsKey((int)value))
		{
			if (this._data[(int)value].Count > 0)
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

	/// <summary>
	/// Returns the first match in the dictionary's enumeration order and stops searching there.
	/// </summary>
	private CActivityInf GetOpenActivity(int code)
	{
		CActivityInf result = null;
		foreach (KeyValuePair<int, List<CActivityInf>> current in this._data)
		{
			List<CActivityInf> value = current.Value;
			for (int i = 0; i < value.Count; i++)
			{
				if (value[i].nID == code)
				{
					result = value[i];
					break;
				}
			}
			if (result != null)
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

	/// <summary>
	/// Codes of 0 or below give false without searching.
	/// </summary>
	public bool CanJoin(int code)
	{
		bool result = false;
		if (code > 0)
		{
			result = this.CheckJoin(this.GetOpenActivity(code));
		}
		return result;
	}

	public bool IsActive(EEventName value)
	{
		// None is not excluded here, so this depends only on whether a non-empty group exists
		// under that key.
		return this._data.ContainsKey((int)value) && this._data[(int)value].Count > 0;
	}

	/// <summary>
	/// Flattens all groups into one new array, group by group, so callers cannot change the stored
	/// lists through it.
	/// </summary>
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
		// The whole map is cleared first, so activities missing from this list are no longer open.
		Singleton<EventModel>.Instance._data.Clear();
		Configtb_activities config = ConfigManager.GetConfig<Configtb_activities>();
		for (int i = 0; i < rmo.nActivities.Count; i++)
		{
			TDActivitiesLine line = config.GetLine((int)rmo.nActivities[i].nID);
			if (line != null)
			{
				if (!Singleton<EventModel>.Instance._data.ContainsKey(line.number))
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
		if (line != null)
		{
			if (!Singleton<EventModel>.Instance._data.ContainsKey(line.number))
			{
				Singleton<EventModel>.Instance._data[line.number] = new List<CActivityInf>();
			}
			List<CActivityInf> list = Singleton<EventModel>.Instance._data[line.number];
			int num = -1;
			// Matches stored nID against the config line's id and keeps the last match. An
			// existing entry only gets new start and end times, and its nKey stays as it was.
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i].nID == line.id)
				{
					num = i;
				}
			}
			if (num != -1)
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
		// Removes the last matching entry in the first group that holds the ID, then stops. An
		// unknown ID changes nothing.
		int num = -1;
		foreach (KeyValuePair<int, List<CActivityInf>> current in Singleton<EventModel>.Instance._data)
		{
			List<CActivityInf> value = current.Value;
			for (int i = 0; i < value.Count; i++)
			{
				if (value[i].nID == rmo.nID)
				{
					num = i;
				}
			}
			if (num != -1)
			{
				value.RemoveAt(num);
				break;
			}
		}
	}
}
