// Stands in for the game's server: activities (EventModel).
using System;
using protobuf;

public class EventHandlers : Handlers
{
	public rec_activity_inf Req_activity_inf(Session session, req_activity_inf req)
	{
		rec_activity_inf rec = new rec_activity_inf();
		rec.nActivities.AddRange(State.Activities);
		return rec;
	}
}
