using System;
using System.Collections.Generic;

/// <summary>
/// Queue whose head is always the smallest item; equal items leave in the order they came.
/// </summary>
public class PriorityQueue<T> where T : IComparable<T>
{
    private List<T> mItems = new List<T>();

    public bool Empty()
    {
        return mItems.Count == 0;
    }

    public void Enqueue(T item)
    {
        // Inserted after every item that is not greater, found by binary search.
        int lo = 0;
        int hi = mItems.Count;
        while (lo < hi)
        {
            int mid = (lo + hi) / 2;
            if (mItems[mid].CompareTo(item) <= 0)
            {
                lo = mid + 1;
            }
            else
            {
                hi = mid;
            }
        }
        mItems.Insert(lo, item);
    }

    public T Peek()
    {
        if (mItems.Count == 0)
        {
            throw new InvalidOperationException("Queue is empty");
        }
        return mItems[0];
    }

    public T Dequeue()
    {
        T item = Peek();
        mItems.RemoveAt(0);
        return item;
    }
}
