using Avalonia.Controls;

namespace LittleBigMouse.Plugin.Layout.Avalonia.Rulers;

/// <summary>
/// A ruler along the <paramref name="Side"/> edge, spanning <paramref name="LengthMm"/> millimetres.
/// </summary>
public record RulerViewModel(Dock Side, double LengthMm);
