using System;
using System.Reactive.Linq;
using System.Reactive.Subjects;

namespace DeepL.Utilities.Events;

/// <summary>
/// One subject carries every message; an observer sees the messages of its type that are
/// published after it subscribed.
/// </summary>
public class EventAggregator : IEventAggregator
{
    private readonly ISubject<object> messages = Subject.Synchronize(new Subject<object>());

    public void Publish<T>(T message) => messages.OnNext(message);

    public IObservable<T> Observe<T>() => messages.OfType<T>();
}
