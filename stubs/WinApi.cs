// Stand-in for Windows' user32 and gdi32 on this machine's X11: a region is a list of rectangles kept under a
// handle, and a window's region becomes its bounding shape through libXext. Only the members that are called.
using System.Runtime.InteropServices;

namespace ZenvaTix.Sys.Windows.API;

public static class WinDef
{
    public struct Rect
    {
        public int Left, Top, Right, Bottom;
        public int Width => Right - Left;
        public int Height => Bottom - Top;
    }
}

public static class WinUser
{
    /// <summary>
    /// x and y come from XGetGeometry and are relative to the window's parent, whereas Windows'
    /// GetWindowRect gives screen coordinates.
    /// </summary>
    public static bool GetWindowRect(IntPtr hWnd, out WinDef.Rect rect)
    {
        rect = default;
        if (X11.Display == IntPtr.Zero || hWnd == IntPtr.Zero
            || X11.XGetGeometry(X11.Display, hWnd, out _, out var x, out var y, out var width, out var height, out _, out _) == 0)
            return false;

        rect = new WinDef.Rect { Left = x, Top = y, Right = x + (int)width, Bottom = y + (int)height };
        return true;
    }

    public static IntPtr CreateRectRgn(int left, int top, int right, int bottom) =>
        WinGdi.Add([new WinDef.Rect { Left = left, Top = top, Right = right, Bottom = bottom }]);

    /// <summary>
    /// redraw is ignored here, whereas in Windows a true value makes the window repaint.
    /// </summary>
    public static bool SetWindowRgn(IntPtr hWnd, IntPtr hRgn, bool redraw)
    {
        if (X11.Display == IntPtr.Zero || hWnd == IntPtr.Zero) return false;

        WinGdi.Regions.Remove(hRgn, out var region); // the window takes the region over
        var rectangles = region
            .Select(r => new X11.XRectangle((short)r.Left, (short)r.Top, (ushort)r.Width, (ushort)r.Height)).ToArray();
        X11.XShapeCombineRectangles(X11.Display, hWnd, X11.ShapeBounding, 0, 0, rectangles, rectangles.Length, X11.ShapeSet, X11.Unsorted);
        X11.XFlush(X11.Display);
        return true;
    }
}

public static class WinGdi
{
    public enum CombineRgnStyles
    {
        RGN_XOR = 3,
    }

    internal static readonly Dictionary<IntPtr, WinDef.Rect[]> Regions = new();
    private static int _lastHandle;

    internal static IntPtr Add(WinDef.Rect[] rects)
    {
        var handle = (IntPtr)(++_lastHandle);
        Regions[handle] = rects;
        return handle;
    }

    /// <summary>Stores in <paramref name="dest"/> the region of the cells that lie in exactly one of the sources.</summary>
    public static void CombineRgn(IntPtr dest, IntPtr src1, IntPtr src2, CombineRgnStyles mode)
    {
        // mode is ignored here and the XOR is always taken, with no return value, whereas Windows'
        // CombineRgn honours each mode and returns the region's type.
        WinDef.Rect[] a = Regions[src1], b = Regions[src2];
        var xs = a.Concat(b).SelectMany(r => new[] { r.Left, r.Right }).Distinct().Order().ToArray();
        var ys = a.Concat(b).SelectMany(r => new[] { r.Top, r.Bottom }).Distinct().Order().ToArray();
        var cells = new List<WinDef.Rect>();
        for (var j = 0; j + 1 < ys.Length; j++)
        for (var i = 0; i + 1 < xs.Length; i++)
        {
            if (Contains(a, xs[i], ys[j]) != Contains(b, xs[i], ys[j]))
                cells.Add(new WinDef.Rect { Left = xs[i], Top = ys[j], Right = xs[i + 1], Bottom = ys[j + 1] });
        }
        Regions[dest] = cells.ToArray();
    }

    private static bool Contains(WinDef.Rect[] region, int x, int y) =>
        region.Any(r => r.Left <= x && x < r.Right && r.Top <= y && y < r.Bottom);

    public static bool DeleteObject(IntPtr handle) => Regions.Remove(handle);
}

internal static class X11
{
    public const int ShapeBounding = 0, ShapeSet = 0, Unsorted = 0;

    public static readonly IntPtr Display = XOpenDisplay(IntPtr.Zero);

    public record struct XRectangle(short X, short Y, ushort Width, ushort Height);

    [DllImport("libX11.so.6")]
    private static extern IntPtr XOpenDisplay(IntPtr name);

    [DllImport("libX11.so.6")]
    public static extern int XGetGeometry(IntPtr display, IntPtr drawable, out IntPtr root, out int x, out int y,
        out uint width, out uint height, out uint border, out uint depth);

    [DllImport("libX11.so.6")]
    public static extern int XFlush(IntPtr display);

    [DllImport("libXext.so.6")]
    public static extern void XShapeCombineRectangles(IntPtr display, IntPtr window, int kind, int x, int y,
        XRectangle[] rectangles, int count, int op, int ordering);
}
