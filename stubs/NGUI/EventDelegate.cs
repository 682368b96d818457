// Stand-in for NGUI's EventDelegate: a callback kept in a List<EventDelegate> (button clicks,
// tween ends), added without duplicates and executed in order.
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    private Callback m_callback;

    public EventDelegate(Callback callback)
    {
        m_callback = callback;
    }

    public void Execute()
    {
        if (m_callback != null)
        {
            m_callback();
        }
    }

    public static void Add(List<EventDelegate> list, Callback callback)
    {
        foreach (EventDelegate d in list)
        {
            if (d.m_callback == callback)
            {
                return;
            }
        }
        list.Add(new EventDelegate(callback));
    }

    public static void Set(List<EventDelegate> list, Callback callback)
    {
        list.Clear();
        list.Add(new EventDelegate(callback));
    }

    // Runs a copy, so a callback may change the list while it runs.
    public static void Execute(List<EventDelegate> list)
    {
        foreach (EventDelegate d in list.ToArray())
        {
            d.Execute();
        }
    }
}
