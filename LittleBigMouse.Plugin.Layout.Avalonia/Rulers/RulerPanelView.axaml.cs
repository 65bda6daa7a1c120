/*
 * Reshapes this window's native region on every render into a rectangular frame whose thickness
 * matches the top ruler's height, so the window's middle is cut away. Render fetches the platform
 * handle and runs Cut before Avalonia draws.
 */
using Avalonia.Controls;
using Avalonia.Media;
using ZenvaTix.Sys.Windows.API;
using Avalonia.Platform;

namespace LittleBigMouse.Plugin.Layout.Avalonia.Rulers;

public partial class RulerPanelView : Window
{
    // ReSharper disable InconsistentNaming
    public const int GWL_EXSTYLE = -20;
    public const int WS_EX_LAYERED = 0x00080000;
    public const int WS_EX_TRANSPARENT = 0x00000020;
    // ReSharper restore InconsistentNaming

    public RulerPanelView()
    {
        InitializeComponent();
    }

    public override void Render(DrawingContext context)
    {
        var handle = TryGetPlatformHandle();

        // With no native handle, the region is left unchanged for this frame.
        if (handle is not null) Cut(handle.Handle);

        base.Render(context);
    }

    private void Cut(IntPtr handle)
    {
        WinDef.Rect rc;
        WinUser.GetWindowRect(handle, out rc);

        // Converts the ruler height from layout units to window pixels; e.g. a window 2000 px
        // wide, a ruler 1000 wide and 30 high give a 60 px border.
        var border = (int)(rc.Width / TopRuler.Bounds.Width * TopRuler.Bounds.Height);

        var outer = WinUser.CreateRectRgn(0, 0, rc.Width , rc.Height);
        var inner = WinUser.CreateRectRgn(border, border, rc.Width - border, rc.Height - border);
        // XOR of the full and inner rectangles leaves only the ring, written back into outer.
        WinGdi.CombineRgn(outer,outer, inner, WinGdi.CombineRgnStyles.RGN_XOR);
        // The window now owns outer; only inner is ours to delete.
        WinUser.SetWindowRgn(handle, outer, redraw: true);

        WinGdi.DeleteObject(inner);

    }

}
