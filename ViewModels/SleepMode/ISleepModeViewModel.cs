/*
 * Emits when the program wakes from sleep mode.
 */
using System;
using System.Reactive;

namespace DeepL.ViewModels.SleepMode;

public interface ISleepModeViewModel
{
    IObservable<Unit> ObserveWakeUp { get; }
}
