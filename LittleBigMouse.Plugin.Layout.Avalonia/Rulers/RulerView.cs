/*
 * Draws one edge ruler from its RulerViewModel data context, and nothing for any other context: a
 * translucent fill, a tick per millimetre spaced so LengthMm fills the control's length, and the
 * centimetre number past each tenth tick.
 */
using System.Globalization;
using Avalonia;
using Avalonia.Controls;
using Avalonia.Media;

namespace LittleBigMouse.Plugin.Layout.Avalonia.Rulers;

public class RulerView : Control
{
    private static readonly IBrush Background = new SolidColorBrush(Color.FromArgb(0xC0, 0xFF, 0xFF, 0xF0));
    private static readonly IPen Pen = new Pen(Brushes.Black);

    public override void Render(DrawingContext context)
    {
        if (DataContext is not RulerViewModel ruler) return;

        context.FillRectangle(Background, new Rect(Bounds.Size));

        var horizontal = ruler.Side is Dock.Top or Dock.Bottom;
        var length = horizontal ? Bounds.Width : Bounds.Height;
        var thickness = horizontal ? Bounds.Height : Bounds.Width;
        // Ticks start at the monitor's edge and point inward.
        var outer = ruler.Side is Dock.Top or Dock.Left ? 0 : thickness;
        var inward = outer == 0 ? 1 : -1;
        // Swaps the axes for left and right rulers so one loop serves all four sides.
        Point At(double along, double across) => horizontal ? new(along, across) : new(across, along);

        // A fractional length stops at its last whole millimetre, so 50.6 draws marks 0 to 50.
        for (var mm = 0; mm <= ruler.LengthMm; mm++)
        {
            var along = mm * length / ruler.LengthMm;
            // Ticks reach half the thickness at each centimetre, 0.3 of it at each half-centimetre
            // and 0.15 elsewhere.
            var tick = thickness * (mm % 10 == 0 ? 0.5 : mm % 5 == 0 ? 0.3 : 0.15);
            context.DrawLine(Pen, At(along, outer), At(along, outer + inward * tick));
            if (mm % 10 != 0) continue;

            var text = new FormattedText((mm / 10).ToString(), CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                Typeface.Default, 12, Brushes.Black);
            var middle = At(along, outer + inward * (tick + 10));
            context.DrawText(text, middle - new Point(text.Width / 2, text.Height / 2));
        }
    }
}
