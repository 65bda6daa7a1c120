/*
 * Queues four boot steps whose functions return true after requeuing themselves to wait, and false
 * when the step may run. Ui waits for Display to become Available, Settings waits for Logger, and
 * Logger waits while Display is still queued, so the printed run order is Display, Ui, Logger,
 * Settings.
 */
using ZenvaTix.Core.Annotations;

// The caller's part: a minimal boot loop that hands each step the IBootContext.
var display = new Display();
var boot = new BootLoop();
boot.Add("Ui", c => c.WaitingForService(display));
boot.Add("Settings", c => c.WaitDependency("Logger"));
boot.Add("Logger", c => c.WaitDependency<Display>());
boot.Add(nameof(Display), c =>
{
    display.ServiceState = ServiceState.Available;
    return false;
});
boot.Run();

class BootLoop : IBootContext
{
    private readonly Queue<(string Name, Func<IBootContext, bool> Waits)> _queue = new();
    /// <summary>
    /// The step being run, so a Requeue called from its function puts that same step back.
    /// </summary>
    private (string Name, Func<IBootContext, bool> Waits) _running;

    public void Add(string name, Func<IBootContext, bool> waits) => _queue.Enqueue((name, waits));

    public void Run()
    {
        while (_queue.TryDequeue(out _running))
            if (!_running.Waits(this)) Console.WriteLine($"run {_running.Name}");
    }

    public void Requeue()
    {
        Console.WriteLine($"requeue {_running.Name}");
        _queue.Enqueue(_running);
    }

    public bool StillContains(params string[] name) => _queue.Any(step => name.Contains(step.Name));
}

class Display : IService
{
    public ServiceState ServiceState { get; set; }
}
