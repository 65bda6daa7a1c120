// Stand-in for the DependencyHelper of the ZenvaTix.Base.Avalonia helper library, which cannot be had:
// registers a styled property on TClass named after the field that holds it, less its Property suffix.
using System.Runtime.CompilerServices;
using Avalonia;

namespace ZenvaTix.Base.Avalonia.DependencyHelpers;

public static class DependencyHelper<TClass> where TClass : AvaloniaObject
{
    public static PropertyBuilder<TValue> Property<TValue>([CallerMemberName] string field = null) => new(field);

    public class PropertyBuilder<TValue>(string field)
    {
        public StyledProperty<TValue> Register() =>
            AvaloniaProperty.Register<TClass, TValue>(field[..^"Property".Length]);
    }
}
