/*
 * Checks that the event aggregator delivers messages by type and only to observers that subscribed
 * before each publish.
 */
using System;
using System.Collections.Generic;
using DeepL.Utilities.Events;
using Xunit;

namespace DeepL.ViewModels.Tests;

public class EventAggregatorTests
{
    [Fact]
    public void Observers_see_the_messages_of_their_type_published_after_they_subscribed()
    {
        var events = new EventAggregator();
        // Published before any observer exists, so it is not replayed later: the string list ends
        // up holding "after" only.
        events.Publish("before");
        var strings = new List<string>();
        var numbers = new List<int>();
        events.Observe<string>().Subscribe(strings.Add);
        events.Observe<int>().Subscribe(numbers.Add);

        events.Publish("after");
        events.Publish(7);

        Assert.Equal(new[] { "after" }, strings);
        Assert.Equal(new[] { 7 }, numbers);
    }
}
