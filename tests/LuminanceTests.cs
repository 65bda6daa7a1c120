/*
 * Shows the Luminance control headless over monitors with ranges 0–100 and 20–80 at levels 60 and
 * 40. It feeds the control slider, wheel and double-click input and checks each monitor's stored
 * level. xUnit builds a fresh instance for each test, so every test starts from those levels.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Input;
using Avalonia.LogicalTree;
using Avalonia.Threading;
using Xunit;
using ZenvaTix.Sys.Windows.Monitors;
using ZenvaTix.Sys.Windows.MonitorVcp.Avalonia;

namespace Tests;

public class LuminanceTests
{
    private readonly SystemMonitor _display1 = new("DISPLAY1", 0, 100, 60);
    private readonly SystemMonitor _display2 = new("DISPLAY2", 20, 80, 40);
    private readonly Window _window = new() { Width = 400, Height = 60 };
    private readonly Slider _slider;
    private readonly Label _number;

    public LuminanceTests()
    {
        var luminance = new Luminance();
        luminance.SetValue(Luminance.MonitorsProperty, new SystemMonitorsService(_display1, _display2));
        _window.Content = luminance;
        _window.Show();
        // Runs the queued UI work so layout is done before the controls are looked up.
        Dispatcher.UIThread.RunJobs();
        _slider = luminance.FindControl<Slider>("Slider");
        _number = luminance.GetLogicalDescendants().OfType<Label>().Single();
    }

    /// <summary>
    /// Centre of a control in window coordinates, where the headless mouse input is aimed.
    /// </summary>
    private Point Center(Control control) => control.TranslatePoint(new Rect(control.Bounds.Size).Center, _window).Value;

    private void DoubleClick(Point point)
    {
        for (var i = 0; i < 2; i++)
        {
            _window.MouseDown(point, MouseButton.Left);
            _window.MouseUp(point, MouseButton.Left);
        }
        Dispatcher.UIThread.RunJobs();
    }

    private void AssertLevels(double display1, double display2)
    {
        // Compared to 6 decimal places, so levels reached by tenth steps need not match bit for
        // bit.
        Assert.Equal(display1, _display1.Luminance, 6);
        Assert.Equal(display2, _display2.Luminance, 6);
    }

    [AvaloniaFact]
    public void SliderSpansAllMonitorsAndStartsAtTheHighestLevel()
    {
        Assert.Equal(0, _slider.Minimum);
        Assert.Equal(100, _slider.Maximum);
        Assert.Equal(60, _slider.Value);
        Assert.Equal([0, 100, 20, 80], _slider.Ticks);
        Assert.Equal("60", _number.Content);
        AssertLevels(60, 40);
    }

    [AvaloniaFact]
    public void SliderValueReachesEachMonitorWithinItsRange()
    {
        // Within 0–100, DISPLAY1 takes 90.4 as it is, DISPLAY2 is held to its maximum of 80, and
        // the label shows 90.
        _slider.Value = 90.4;
        Dispatcher.UIThread.RunJobs();

        AssertLevels(90.4, 80);
        Assert.Equal("90", _number.Content);

        // 10 is below DISPLAY2's minimum, so DISPLAY2 gets 20.
        _slider.Value = 10;
        AssertLevels(10, 20);
    }

    [AvaloniaFact]
    public void WheelStepsByOneAndByATenthWithCtrlAndStopsAtMax()
    {
        var over = Center(_slider);

        _window.MouseWheel(over, new Vector(0, 1));
        // One notch up from 60 gives 61, which both ranges hold.
        AssertLevels(61, 61);

        _window.MouseWheel(over, new Vector(0, -1), RawInputModifiers.Control);
        AssertLevels(60.9, 60.9);

        // At Max a further notch leaves the value at 100, and DISPLAY2 stays at 80.
        _slider.Value = 100;
        _window.MouseWheel(over, new Vector(0, 1));
        Assert.Equal(100, _slider.Value);
        AssertLevels(100, 80);
    }

    [AvaloniaFact]
    public void DoubleClickOnTheSunSetsMinAllAndDoubleTapOnTheNumberSetsMaxAll()
    {
        var sun = _window.GetLogicalDescendants().OfType<Viewbox>().Single();
        DoubleClick(Center(sun) + new Point(4, 0)); // on the ring: the sun's middle is a hole
        AssertLevels(20, 20);

        DoubleClick(Center(_number));
        AssertLevels(80, 80);
    }
}
