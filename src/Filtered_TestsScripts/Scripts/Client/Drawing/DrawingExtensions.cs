/*
 * Adds a first-match search to ReadOnlyCollection, scanning in order and returning default(T) when
 * nothing matches.
 */
using UnityEngine;
using System.Collections.ObjectModel;
using System;

public static class ReadOnlyCollectionExtensions
{
    public static T Find<T>(this ReadOnlyCollection<T> zCollection, Predicate<T> zMatch)
    {
        foreach (T item in zCollection)
        {
            if (zMatch(item))
            {
                return item;
            }
        }
        return default(T);
    }
}
