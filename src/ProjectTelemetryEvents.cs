/*
 * Pools objects for reuse, with one stack per exact runtime type. GetObject<T> pops a pooled T or
 * makes a new one, and ReturnObject pushes an object onto its own type's stack.
 */
using System;
using System.Collections.Generic;

public static class ProjectTelemetryEvents
{
	private static Dictionary<Type, Stack<object>> s_pools = new Dictionary<Type, Stack<object>>();

	public static T GetObject<T>() where T : new()
	{
		Stack<object> pool;
		if (s_pools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
		{
			return (T)pool.Pop();
		}
		return new T();
	}

	public static void ReturnObject(object zObject)
	{
		if (zObject == null) return;

		Stack<object> pool;
		if (!s_pools.TryGetValue(zObject.GetType(), out pool))
		{
			pool = new Stack<object>();
			s_pools.Add(zObject.GetType(), pool);
		}
		// Contains scans the whole stack, so one instance is never pooled twice. A returned object
		// comes back out with the field values it had.
		if (!pool.Contains(zObject)) pool.Push(zObject);
	}
}
