/*
 * Keeps one GenericPool per type and hands out pooled instances. It constructs a fresh one
 * whenever the type has no pool or its pool is empty, so both GetMember overloads return an object
 * either way. Each lookup asserts the pool exists, and the code then also handles the missing
 * case. ReturnMember and RecycleItems put objects back into the pool for their runtime type.
 */
using System;
using System.Collections.Generic;

public class TypeFactory
{
	private Dictionary<Type, GenericPool> m_poolDictionary = new Dictionary<Type, GenericPool>();

	/// <summary>
	/// A second AddPool for the same type keeps the first pool and its capacity.
	/// </summary>
	public void AddPool<T>(int capacity) where T : IPoolItem, new()
	{
		var t = typeof(T);
		Dbg.AssertMessage(!m_poolDictionary.ContainsKey(t), "TypeFactory already has a pool of " + t);
		if (!m_poolDictionary.ContainsKey(t))
		{
			m_poolDictionary.Add(t, new GenericPool(t, capacity));
		}
	}

	public T GetMember<T>() where T : class, IPoolItem, new()
	{
		var t = typeof(T);
		Dbg.AssertMessage(m_poolDictionary.ContainsKey(t), "TypeFactory doesn't have any objects of type " + t);
		if (m_poolDictionary.ContainsKey(t))
		{
			var objPool = m_poolDictionary[t];
			// Checking availability first means GenericPool.GetMember<T> is called only when it
			// has a member, so its null return is never reached from here.
			if (objPool.GetMemberAvailable())
			{
				return objPool.GetMember<T>();
			}
			else
			{
				return new T();
			}
		}
		else
		{
			return new T();
		}
	}

	public bool GetMemberAvailable(Type objType)
	{
		Dbg.AssertMessage(m_poolDictionary.ContainsKey(objType), "TypeFactory doesn't have any objects of type " + objType);
		if (m_poolDictionary.ContainsKey(objType))
		{
			var objPool = m_poolDictionary[objType];
			return objPool.GetMemberAvailable();
		}
		else
		{
			return false;
		}
	}

	public object GetMember(Type objType)
	{
		Dbg.AssertMessage(m_poolDictionary.ContainsKey(objType), "TypeFactory doesn't have any objects of type " + objType);
		if (m_poolDictionary.ContainsKey(objType))
		{
			var objPool = m_poolDictionary[objType];
			if (objPool.GetMemberAvailable())
			{
				return objPool.GetMember(objType);
			}
			else
			{
				return Activator.CreateInstance(objType);
			}
		}
		else
		{
			return Activator.CreateInstance(objType);
		}
	}

	public bool GetHasTypePool(Type objType)
	{
		return m_poolDictionary.ContainsKey(objType);
	}

	/// <summary>
	/// The pool is found from the runtime type, so objects whose type has no pool are dropped.
	/// </summary>
	public void ReturnMember(object member)
	{
		var t = member.GetType();
		Dbg.AssertMessage(m_poolDictionary.ContainsKey(t), "TypeFactory doesn't have a pool for objects of type " + t);
		if (m_poolDictionary.ContainsKey(t))
		{
			var objPool = m_poolDictionary[t];
			objPool.ReturnMember(member);
		}
	}

	/// <summary>
	/// ii advances only when an item is kept, because RemoveAt shifts the next item into slot ii.
	/// For example, with [a,b,c] where a and b match, a is removed, then b (now at 0) is removed,
	/// and c is kept.
	/// </summary>
	public void RecycleItems<T>(List<T> items, Predicate<T> Match)
	{
		int ii = 0;
		while (ii < items.Count)
		{
			if (Match(items[ii]))
			{
				ReturnMember(items[ii]);
				items.RemoveAt(ii);
			}
			else
			{
				++ii;
			}
		}
	}
}
