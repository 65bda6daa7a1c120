/*
 * Hosts a luminance control that hands an externally supplied monitor service to its own view
 * model and changes that model's Value from mouse input. The constructor sets the view model as
 * DataContext, and every later change of the Monitors styled property is copied into it. A wheel
 * notch adds or subtracts one unit, a double tap sets MaxAll, and a double left press sets MinAll.
 */
using Avalonia;
using Avalonia.Controls;
using Avalonia.Input;
using ZenvaTix.Sys.Windows.Monitors;
using ZenvaTix.Base.Avalonia.DependencyHelpers;

namespace ZenvaTix.Sys.Windows.MonitorVcp.Avalonia
{
    public partial class Luminance : UserControl
    {
        public static readonly StyledProperty<ISystemMonitorsService> MonitorsProperty = DependencyHelper<Luminance>
            .Property<ISystemMonitorsService>().Register();

        public Luminance()
        {
            InitializeComponent();
            // The handlers and OnPropertyChanged reach the view model through this DataContext, so
            // they need it to stay in place.
            DataContext = new LuminanceViewModel();
        }

        private LuminanceViewModel ViewModel => DataContext as LuminanceViewModel;

        public ISystemMonitorsService Monitors
        {
            get => GetValue<ISystemMonitorsService>(MonitorsProperty);
            set
            {
                SetValue(MonitorsProperty, value);
            }
        }

        protected override void OnPropertyChanged(AvaloniaPropertyChangedEventArgs change)
        {
            base.OnPropertyChanged(change);
            if (change.Property == MonitorsProperty)
            {
                // Copies each new value, whether it comes from a binding or from the setter.
                ViewModel.Monitors = Monitors;
            }
        }

        public double WheelDelta(PointerWheelEventArgs e)
        {
            // A zero vertical delta, such as a purely horizontal scroll, gives -1.
            double step = e.Delta.Y > 0 ? 1 : -1;
            if ((e.KeyModifiers & KeyModifiers.Control) != 0)
            {
                // Ctrl turns each wheel notch from ±1 into ±0.1.
                step /= 10;
            }
            return step;
        }

        public void OnMouseWheel(object sender, PointerWheelEventArgs e)
        {
            ViewModel.Value += WheelDelta(e);
        }

        private void Control_OnMouseDoubleClick(object sender, TappedEventArgs e)
        {
            ViewModel.Value = ViewModel.MaxAll;
        }

        private void UIElement_OnMouseLeftButtonDown(object sender, PointerPressedEventArgs e)
        {
            // Fires only on the second press; a third quick press has ClickCount 3 and is ignored.
            if (e.ClickCount == 2)
            {
                ViewModel.Value = ViewModel.MinAll;
            }
        }
    }
}
