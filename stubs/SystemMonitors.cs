// Stand-in for Windows' monitors service and the monitors' DDC/CI luminance, which need Windows and real
// monitors: the service holds the monitors its caller gives it, and setting a level stores it and prints it.
namespace ZenvaTix.Sys.Windows.Monitors;

public interface ISystemMonitorsService
{
    IReadOnlyList<SystemMonitor> Monitors { get; }
}

public class SystemMonitorsService(params SystemMonitor[] monitors) : ISystemMonitorsService
{
    public IReadOnlyList<SystemMonitor> Monitors => monitors;
}

public class SystemMonitor(string name, double minimum, double maximum, double luminance)
{
    public string Name => name;
    public double Minimum => minimum;
    public double Maximum => maximum;

    public double Luminance
    {
        get => luminance;
        set
        {
            luminance = value;
            Console.WriteLine($"{name} luminance {value}");
        }
    }
}
