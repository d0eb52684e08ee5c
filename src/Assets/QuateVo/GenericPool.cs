/*
 * Holds a stack of pre-built instances of a single type, all created with Activator at
 * construction. Members are taken from the end of the list and Reset through IPoolItem, and they
 * are pushed back on return.
 */
using System;
using System.Collections.Generic;

internal class GenericPool
{
	private List<object> m_members;
	private Type m_type;
	public GenericPool(Type type, int poolCapacity)
	{
		this.m_type = type;
		this.m_members = new List<object>(poolCapacity);
		for (int ii = 0; ii < poolCapacity; ++ii)
		{
			m_members.Add(Activator.CreateInstance(type));
		}
	}

	public bool GetMemberAvailable()
	{
		return m_members.Count > 0;
	}

	/// <summary>
	/// Returns null when the pool is empty, whereas GetMember(Type) creates a new instance instead.
	/// </summary>
	public T GetMember<T>() where T : class, IPoolItem, new()
	{
		Dbg.Assert(typeof(T) == m_type);
		if (m_members.Count > 0)
		{
			var obj = m_members[m_members.Count - 1];
			m_members.RemoveAt(m_members.Count - 1);
			(obj as IPoolItem).Reset();
			return obj as T;
		}

		return null;
	}

	public object GetMember(Type objType)
	{
		Dbg.Assert(objType == m_type);
		if (m_members.Count > 0)
		{
			var obj = m_members[m_members.Count - 1];
			m_members.RemoveAt(m_members.Count - 1);
			(obj as IPoolItem).Reset();
			return obj;
		}
		else
		{
			return Activator.CreateInstance(objType);
		}
	}

	public void ReturnMember(object member)
	{
		// The test is exact type equality, so an instance of a subclass is not stored.
		Dbg.Assert(member.GetType() == m_type);
		if (member.GetType() == m_type)
		{
			m_members.Add(member);
		}
	}
}
