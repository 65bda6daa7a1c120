/*
 * Starts a desktop app whose main window shows the Luminance control over two monitors with ranges
 * 0–100 and 20–80. Given exactly two arguments, width and height in millimetres, it also opens a
 * RulerPanelView over a screen.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Controls.ApplicationLifetimes;
using Avalonia.Media;
using Avalonia.Themes.Fluent;
using LittleBigMouse.Plugin.Layout.Avalonia.Rulers;
using ZenvaTix.Sys.Windows.Monitors;
using ZenvaTix.Sys.Windows.MonitorVcp.Avalonia;

// The host program's part: it shows the parts' windows over the stand-in monitors.
AppBuilder.Configure<App>().UsePlatformDetect().StartWithClassicDesktopLifetime(args);

class App : Application
{
    public override void Initialize() => Styles.Add(new FluentTheme());

    public override void OnFrameworkInitializationCompleted()
    {
        var monitors = new SystemMonitorsService(
            new SystemMonitor("DISPLAY1", 0, 100, 60),
            new SystemMonitor("DISPLAY2", 20, 80, 40));
        var desktop = (IClassicDesktopStyleApplicationLifetime)ApplicationLifetime;
        desktop.MainWindow = new Window
        {
            Title = "Luminance",
            Width = 400,
            Height = 60,
            Background = Brushes.Black,
            WindowStartupLocation = WindowStartupLocation.CenterScreen,
            Content = new Luminance { Monitors = monitors },
        };
        // Any other argument count skips the panel, and double.Parse follows the current culture
        // and throws on text that is not a number.
        if (desktop.Args is [var widthMm, var heightMm])
        {
            var panel = new RulerPanelView { DataContext = new RulerPanelViewModel(double.Parse(widthMm), double.Parse(heightMm)) };
            var screen = panel.Screens.Primary ?? panel.Screens.All[0]; // Xvfb flags no screen as primary
            // Position takes the bounds' pixels as they are, but Width and Height are DIPs: 3840
            // pixels at scaling 2 give 1920.
            panel.Position = screen.Bounds.Position;
            panel.Width = screen.Bounds.Width / screen.Scaling;
            panel.Height = screen.Bounds.Height / screen.Scaling;
            panel.Show();
        }
        base.OnFrameworkInitializationCompleted();
    }
}
