using System.Collections.Generic;

/// <summary>
/// Items kept by kind; an item is taken again once the checker calls it available.
/// </summary>
public class ItemPool<T> where T : class
{
    public interface IsItemAvailable
    {
        bool IsItemAvailable(T item);
    }

    private readonly List<T>[] items;
    private readonly IsItemAvailable checker;

    public ItemPool(int kinds, int capacity, IsItemAvailable checker)
    {
        this.items = new List<T>[kinds];
        for (var i = 0; i < kinds; i++)
        {
            this.items[i] = new List<T>(capacity);
        }
        this.checker = checker;
    }

    /// <summary>
    /// The first item of that kind that the checker calls available, else null.
    /// </summary>
    public T GetAvailableItem(int kind)
    {
        return this.items[kind].Find(this.checker.IsItemAvailable);
    }

    public void PushNewItemInstance(int kind, T item)
    {
        this.items[kind].Add(item);
    }
}
