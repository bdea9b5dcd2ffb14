// Stands in for the game's server: activities (EventModel; the hall's activity list, PanelMysteryShop, PanelFirstRecharge).
// The activities are the rows of the game's activity table (src/Assets/Config/Configtb_activities.txt): as a real
// server opens them on its schedule, this one opens every row the first time the activities are asked for, for
// ActivityDays days. Nothing closes them earlier: the first recharge and the mystery shop are paid, and no pay counts here.
using System;
using System.IO;
using protobuf;
using UnityEngine;

public class EventHandlers : Handlers
{
	const int ActivityDays = 7;         //活动开放的天数

	static readonly Lazy<Configtb_activities> s_activities = new Lazy<Configtb_activities>(Table<Configtb_activities>);

	public rec_activity_inf Req_activity_inf(Session session, req_activity_inf req)
	{
		if (State.Activities.Count == 0)
		{
			uint now = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			foreach (TDActivitiesLine line in s_activities.Value.m_dataArr)
				State.Activities.Add(new CActivityInf { nID = (uint)line.id, nStartTime = now, nEndTime = now + ActivityDays * 86400 });
		}
		rec_activity_inf rec = new rec_activity_inf();
		rec.nActivities.AddRange(State.Activities);
		return rec;
	}
}
