// Stands in for the game's server: tasks (TaskModel).
using System;
using protobuf;

public class TaskHandlers : Handlers
{
	public rec_get_task_list Req_get_task_list(Session session, req_get_task_list req)
	{
		rec_get_task_list rec = new rec_get_task_list();
		rec.nTaskList.AddRange(session.Player.Tasks);
		return rec;
	}
}
