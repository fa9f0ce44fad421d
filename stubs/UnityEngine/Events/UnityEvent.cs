// Stand-in for Unity's UnityEvent.
namespace UnityEngine.Events;

/// <summary>
/// An event whose listeners are added and removed at run time.
/// </summary>
public class UnityEvent<T0>
{
    private UnityAction<T0> listeners;

    public void AddListener(UnityAction<T0> call)
    {
        this.listeners += call;
    }

    public void RemoveListener(UnityAction<T0> call)
    {
        this.listeners -= call;
    }

    public void Invoke(T0 arg0)
    {
        this.listeners?.Invoke(arg0);
    }
}
