/*
 * Shows a 1000×600 RulerPanelView for a 50×30 mm panel headless, checks that each ruler gets a
 * 100-DIP band along its edge, and samples the rendered frame.
 */
using System.Runtime.InteropServices;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Headless;
using Avalonia.Headless.XUnit;
using Avalonia.Threading;
using Avalonia.VisualTree;
using LittleBigMouse.Plugin.Layout.Avalonia.Rulers;
using Xunit;

namespace Tests;

public class RulerPanelTests
{
    [AvaloniaFact]
    public void PanelDrawsARulerAlongEachEdge()
    {
        // 1000 DIPs for 50 mm: a millimetre tick each 20 DIPs, the 10 mm mark past the corner at 200.
        var panel = new RulerPanelView { Width = 1000, Height = 600, DataContext = new RulerPanelViewModel(50, 30) };
        panel.Show();
        Dispatcher.UIThread.RunJobs();

        var rulers = panel.GetVisualDescendants().OfType<RulerView>()
            .ToDictionary(ruler => ((RulerViewModel)ruler.DataContext).Side, ruler => ruler.Bounds);
        Assert.Equal(new Rect(0, 0, 1000, 100), rulers[Dock.Top]);
        Assert.Equal(new Rect(0, 500, 1000, 100), rulers[Dock.Bottom]);
        Assert.Equal(new Rect(0, 0, 100, 600), rulers[Dock.Left]);
        Assert.Equal(new Rect(900, 0, 100, 600), rulers[Dock.Right]);

        using var frame = panel.CaptureRenderedFrame().Lock();
        // Reads the first byte of a pixel, and a value under 0xB0 is darker than the pale fill.
        bool Dark(int x, int y) => Marshal.ReadByte(frame.Address + y * frame.RowBytes + x * 4) < 0xB0;
        // The 10 mm tick on the 100-DIP-thick top ruler reaches 50 DIPs down from x 200, while x
        // 210 lies midway between ticks.
        Assert.True(Dark(200, 5));
        Assert.False(Dark(210, 5));
    }
}
