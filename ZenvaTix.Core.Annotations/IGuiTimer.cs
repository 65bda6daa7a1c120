/*
 * Contract for a GUI timer with a Tick event, an interval, an enabled flag and start and stop
 * methods.
 */
using System;

namespace ZenvaTix.Core.Annotations;

public interface IGuiTimer
{
    void Start();
    void Stop();
    void DoTick();
    TimeSpan Interval { get; set; }
    bool IsEnabled { get; set; }

    event EventHandler Tick;
}
