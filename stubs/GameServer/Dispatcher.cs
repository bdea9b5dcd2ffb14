// Stands in for the game's server: hands each request to its handler. Handlers are the public methods
// `rec_xxx Req_xxx(Session session, req_xxx req)` of the Handlers classes (one class per area of the game), found by
// reflection: to answer a new request, add such a method to the area's class. The returned rec (if not null) is sent
// back on the session; a handler that must send more (notifications) calls session.Send itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>一个区域（登录、玩家、邮件……）的请求处理，共用服务器的状态</summary>
public abstract class Handlers
{
	public GameState State;

	static readonly Dictionary<Type, object> s_tables = new Dictionary<Type, object>();

	/// <summary>一张配置表（src/Assets/Config 下与表类同名的明文表），整个服务器只读一次</summary>
	protected static T Table<T>() where T : ScriptableObject, IConfig
	{
		lock (s_tables)
		{
			object table;
			if (!s_tables.TryGetValue(typeof(T), out table))
			{
				T t = ScriptableObject.CreateInstance<T>();
				t.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Config", typeof(T).Name + ".txt")));
				s_tables[typeof(T)] = table = t;
			}
			return (T)table;
		}
	}
}

public class Dispatcher
{
	class Handler
	{
		public Handlers target;
		public MethodInfo method;
	}

	readonly Dictionary<Type, Handler> m_handlers = new Dictionary<Type, Handler>();
	readonly GameState m_state;

	public Dispatcher(GameState state)
	{
		m_state = state;
		foreach (Type type in typeof(Dispatcher).Assembly.GetTypes())
		{
			if (type.IsAbstract || !type.IsSubclassOf(typeof(Handlers)))
				continue;
			Handlers target = (Handlers)Activator.CreateInstance(type);
			target.State = state;
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			{
				if (method.Name.StartsWith("Req_"))
					m_handlers.Add(method.GetParameters()[1].ParameterType, new Handler { target = target, method = method });
			}
		}
	}

	public void Dispatch(Session session, object req)
	{
		Handler handler;
		if (!m_handlers.TryGetValue(req.GetType(), out handler))
		{
			Console.WriteLine("[GameServer] no handler for {0}", req.GetType().FullName);
			return;
		}
		object rec;
		try
		{
			//所有连接共用一个状态
			lock (m_state)
				rec = handler.method.Invoke(handler.target, new object[] { session, req });
		}
		catch (TargetInvocationException e)
		{
			Console.WriteLine("[GameServer] {0} failed: {1}", req.GetType().FullName, e.InnerException.Message);
			return;
		}
		if (rec != null)
			session.Send(rec);
	}
}
