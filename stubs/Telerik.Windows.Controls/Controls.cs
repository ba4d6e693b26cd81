// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls): a plain version of the windows,
// backstage and tree helpers that the GUI uses, built on standard WPF controls.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]

namespace Telerik.Windows.Controls
{
    public class WindowClosedEventArgs : EventArgs
    {
        public bool? DialogResult { get; set; }
        public string PromptResult { get; set; }
    }

    /// <summary>
    /// A window as a control: showing it puts it into a native WPF host window.
    /// </summary>
    public abstract class WindowBase : HeaderedContentControl
    {
        private Window _host;
        private WindowState _windowState = WindowState.Normal;

        public event EventHandler<WindowClosedEventArgs> Closed;

        public bool IsOpen => _host != null;
        public ContentControl Owner { get; set; }
        public WindowStartupLocation WindowStartupLocation { get; set; }
        public double Left { get; set; }
        public double Top { get; set; }

        public WindowState WindowState
        {
            get => _host?.WindowState ?? _windowState;
            set
            {
                _windowState = value;
                if (_host != null) _host.WindowState = value;
            }
        }

        private Window CreateHost()
        {
            _host = new Window
            {
                Content = this,
                Title = Header?.ToString(),
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation,
                Left = Left,
                Top = Top,
                WindowState = _windowState,
                Owner = Owner as Window ?? (Owner as WindowBase)?._host,
            };
            _host.Closed += (_, _) =>
            {
                _host.Content = null;
                _host = null;
                Closed?.Invoke(this, new WindowClosedEventArgs());
            };
            return _host;
        }

        public void Show() => CreateHost().Show();

        /// <summary>
        /// Returns when the window is closed.
        /// </summary>
        public void ShowDialog() => CreateHost().ShowDialog();

        public void Close() => _host?.Close();
    }

    public class RadWindow : WindowBase
    {
    }

    public class RadTabControl : TabControl
    {
    }

    public class RadTabItem : TabItem
    {
    }

    public class RadRibbonBackstage : RadTabControl
    {
    }

    public class RadRibbonBackstageItem : RadTabItem
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(RadRibbonBackstageItem));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(RadRibbonBackstageItem));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        /// <summary>
        /// A click on an item with a command runs the command instead of selecting the item.
        /// </summary>
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            if (Command == null) base.OnMouseLeftButtonDown(e);
            else e.Handled = true;
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            if (Command != null && Command.CanExecute(CommandParameter)) Command.Execute(CommandParameter);
        }
    }

    public static class ParentOfTypeExtensions
    {
        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null.
        /// </summary>
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var parent = element is Visual ? VisualTreeHelper.GetParent(element) : null; parent != null; parent = VisualTreeHelper.GetParent(parent))
            {
                if (parent is T found) return found;
            }
            return null;
        }
    }
}
