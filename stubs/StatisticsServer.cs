// Stand-in for the usage-statistics server: each statistic is written to the log instead.
using System;
using DeepL.Utilities.Events;
using DeepL.Utilities.Logging;
using DeepL.ViewModels.Messages;

namespace DeepL.Stubs;

public class StatisticsServer
{
    private readonly IEventAggregator events;
    private readonly ILogger logger;

    public StatisticsServer(IEventAggregator events, ILogger logger)
    {
        this.events = events;
        this.logger = logger;
    }

    public IDisposable Start() =>
        events.Observe<Statistic>().Subscribe(statistic => logger.Information("Statistic {Name}", statistic.Name));
}
