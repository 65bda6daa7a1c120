/*
 * Ties one luminance level to every monitor of an ISystemMonitorsService. Setting Monitors derives
 * the range, ticks and starting level, then signals that all properties changed. Setting Value
 * needs Monitors set first: it clamps the value to Min..Max and writes it to each monitor, clamped
 * again to that monitor's own range, so 90.4 gives 90.4 and 80 over ranges 0–100 and 20–80.
 */
using System.ComponentModel;
using Avalonia.Collections;
using ZenvaTix.Sys.Windows.Monitors;

namespace ZenvaTix.Sys.Windows.MonitorVcp.Avalonia
{
    public class LuminanceViewModel : INotifyPropertyChanged
    {
        private ISystemMonitorsService _monitors;
        private double _value;

        public event PropertyChangedEventHandler PropertyChanged;

        public double Min { get; private set; }
        public double Max { get; private set; }
        public double MinAll { get; private set; }
        public double MaxAll { get; private set; }
        public AvaloniaList<double> Ticks { get; private set; }

        public ISystemMonitorsService Monitors
        {
            get => _monitors;
            set
            {
                _monitors = value;
                var monitors = value.Monitors;
                Min = monitors.Min(m => m.Minimum);
                Max = monitors.Max(m => m.Maximum);
                // Over ranges 0–100 and 20–80, Min and Max are 0 and 100, while MinAll and MaxAll,
                // the range that every monitor reaches, are 20 and 80.
                MinAll = monitors.Max(m => m.Minimum);
                MaxAll = monitors.Min(m => m.Maximum);
                Ticks = new AvaloniaList<double>(monitors.SelectMany(m => new[] { m.Minimum, m.Maximum }));
                _value = monitors.Max(m => m.Luminance);
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
            }
        }

        public double Value
        {
            get => _value;
            set
            {
                _value = Math.Clamp(value, Min, Max);
                foreach (var monitor in _monitors.Monitors)
                {
                    monitor.Luminance = Math.Clamp(_value, monitor.Minimum, monitor.Maximum);
                }
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            }
        }
    }
}
