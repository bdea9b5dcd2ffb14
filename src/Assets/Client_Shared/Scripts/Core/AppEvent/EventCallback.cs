/// <summary>
/// Event handler delegates taking zero to four typed arguments. The overloads share one name and
/// differ only in type-parameter count.
/// </summary>
public delegate void EventCallback();
public delegate void EventCallback<T>(T arg1);
public delegate void EventCallback<T1, T2>(T1 arg1, T2 arg2);
public delegate void EventCallback<T1, T2, T3>(T1 arg1, T2 arg2, T3 arg3);
public delegate void EventCallback<T1, T2, T3, T4>(T1 arg1, T2 arg2, T3 arg3, T4 arg4);
