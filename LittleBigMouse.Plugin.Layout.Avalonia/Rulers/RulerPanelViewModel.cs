/*
 * Builds the four edge rulers for a panel measured in millimetres: top and bottom span its width,
 * left and right its height.
 */
using Avalonia.Controls;

namespace LittleBigMouse.Plugin.Layout.Avalonia.Rulers;

public class RulerPanelViewModel(double widthMm, double heightMm)
{
    public RulerViewModel TopRuler { get; } = new(Dock.Top, widthMm);
    public RulerViewModel BottomRuler { get; } = new(Dock.Bottom, widthMm);
    public RulerViewModel LeftRuler { get; } = new(Dock.Left, heightMm);
    public RulerViewModel RightRuler { get; } = new(Dock.Right, heightMm);
}
