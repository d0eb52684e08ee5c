using System.Collections.Generic;

/// <summary>
/// A generic stack backed by a list, from which the first entered item can also be removed.
/// </summary>
/// <typeparam name="T">The type of items to put in the stack </typeparam>
public class CapacityConstrainedStack<T>
{
    private List<T> stackList;

    /// <summary>
    /// Capacity only presizes the list. Pushes beyond it still succeed.
    /// </summary>
    public CapacityConstrainedStack(int zCapacity)
    {
        stackList = new List<T>(zCapacity);
    }

    public CapacityConstrainedStack()
    {
        stackList = new List<T>();
    }


    /// <summary>
    /// Get the count of objects in the stack
    /// </summary>
    public int Count
    {
        get
        {
            if (stackList == null)
            {
                return 0;
            }
            else
            {
                return stackList.Count;
            }
        }
    }

    /// <summary>
    /// Push an object on the stack
    /// </summary>
    /// <param name="zObject"></param>
    public void Push(T zObject)
    {
        if (stackList == null)
        {
            return;
        }
        stackList.Add(zObject);
    }

    /// <summary>
    /// Remove and return the last object in the stack
    /// </summary>
    /// <returns></returns>
    public T Pop()
    {
        int lastIndex = this.Count - 1;
        if (lastIndex < 0)
        {
            // An empty stack returns default(T) instead of throwing, so that result cannot be told
            // apart from a stored default value.
            return default(T);
        }
        T result = stackList[lastIndex];
        stackList.RemoveAt(lastIndex);

        return result;
    }

    /// <summary>
    /// Remove and return the first in object in the stack
    /// </summary>
    /// <returns></returns>
    public T RemoveFirstEntered()
    {
        if (this.Count <= 0)
        {
            return default(T);
        }
        T firstEnetered = stackList[0];
        // Removing index 0 shifts every remaining item, so the cost grows with the count.
        stackList.RemoveAt(0);
        return firstEnetered;
    }


    /// <summary>
    /// Clear the stack by removing all items
    /// </summary>
    public void Clear()
    {
        if (stackList == null)
        {
            return;
        }
        stackList.Clear();
    }
}
