/*
 * Keeps a serialized list of types on the most recently awakened instance.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DebugLogList : MonoBehaviour
{
	static DebugLogList instance;
	[SerializeField]
    [HideInInspector]
	List<Type> list; 

	void Awake()
	{
		instance = this;
	}

	public static List<Type> GetList()
	{
		// Before any instance has awoken, each call returns a new empty list. Otherwise it returns
		// the instance's own list, so changes to it affect the stored list.
		if(instance == null)
			return new List<Type>();
		return instance.list;
	}

	public void SetList(List<Type> zList)
	{
		list = zList;
	}
}
