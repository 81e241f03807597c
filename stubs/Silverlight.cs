// Stand-in for the members of Silverlight (System.Windows, .Controls, .Media, .Browser and
// .Threading) that the application calls. Silverlight can't be had here; these classes hold the
// same state and draw nothing. Application.LoadComponent does the plug-in's XAML loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace System.Windows
{
    public class Application
    {
        private static readonly XNamespace XamlNamespace = "http://schemas.microsoft.com/winfx/2006/xaml";

        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public UIElement RootVisual { get; set; }

        /// <summary>
        /// Loads the XAML embedded as "/Assembly;component/Path.xaml" into the component: creates
        /// each element, places it in its parent, registers each x:Name with the component and
        /// hooks each event attribute to the component's method of that name.
        /// </summary>
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(new[] { ";component/" }, StringSplitOptions.None);
            using (Stream stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                LoadElement(XElement.Load(stream), component, component);
            }
        }

        private static void LoadElement(XElement element, object target, object component)
        {
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.Name == XamlNamespace + "Name")
                {
                    ((FrameworkElement)component).Names[attribute.Value] = target;
                }
                else if (!attribute.IsNamespaceDeclaration && attribute.Name.Namespace == XNamespace.None)
                {
                    EventInfo handledEvent = target.GetType().GetEvent(attribute.Name.LocalName);
                    handledEvent.AddEventHandler(target, Delegate.CreateDelegate(handledEvent.EventHandlerType, component, attribute.Value));
                }
            }
            foreach (XElement child in element.Elements())
            {
                // Property elements such as Application.Resources are passed over.
                if (child.Name.LocalName.Contains("."))
                {
                    continue;
                }
                // Types are looked up only in the component's own assembly here, while Silverlight
                // resolves XAML namespaces across the referenced assemblies.
                string typeNamespace = child.Name.NamespaceName.StartsWith("clr-namespace:")
                    ? child.Name.NamespaceName.Substring("clr-namespace:".Length).Split(';')[0]
                    : "System.Windows.Controls";
                UIElement created = (UIElement)Activator.CreateInstance(component.GetType().Assembly.GetType(typeNamespace + "." + child.Name.LocalName, true));
                // Only a Grid or a UserControl can take a child in this stub, and any other parent
                // fails the cast; Silverlight places children through each type's content
                // property.
                if (target is Grid)
                {
                    ((Grid)target).Children.Add(created);
                }
                else
                {
                    ((UserControl)target).Content = created;
                }
                LoadElement(child, created, component);
            }
        }

        internal void RaiseStartup()
        {
            if (Startup != null)
            {
                Startup(this, new StartupEventArgs());
            }
        }

        internal void RaiseExit()
        {
            if (Exit != null)
            {
                Exit(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns whether a handler marked the exception handled.
        /// </summary>
        internal bool RaiseUnhandledException(Exception exception)
        {
            ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs(exception, false);
            if (UnhandledException != null)
            {
                UnhandledException(this, args);
            }
            return args.Handled;
        }
    }

    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public ApplicationUnhandledExceptionEventArgs(Exception ex, bool handled)
        {
            ExceptionObject = ex;
            Handled = handled;
        }

        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static readonly Deployment Current = new Deployment();

        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class DependencyProperty
    {
    }

    public class DependencyObject
    {
        private readonly Dictionary<DependencyProperty, object> values = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Values are only stored: with no GetValue and no change callbacks, a value set here has
        /// no effect, unlike Silverlight.
        /// </summary>
        public void SetValue(DependencyProperty dp, object value)
        {
            values[dp] = value;
        }
    }

    public enum Visibility
    {
        Visible,
        Collapsed
    }

    public class UIElement : DependencyObject
    {
        public Visibility Visibility { get; set; }
    }

    public class FrameworkElement : UIElement
    {
        internal readonly Dictionary<string, object> Names = new Dictionary<string, object>();

        public event EventHandler<RoutedEventArgs> Loaded;

        public double Width { get; set; }
        public double Height { get; set; }

        public object FindName(string name)
        {
            object element;
            Names.TryGetValue(name, out element);
            return element;
        }

        internal void RaiseLoaded()
        {
            if (Loaded != null)
            {
                Loaded(this, new RoutedEventArgs());
            }
        }
    }

    public class RoutedEventArgs : EventArgs
    {
    }

    public struct Thickness
    {
        public Thickness(double uniformLength)
        {
            Left = Top = Right = Bottom = uniformLength;
        }

        public double Left { get; }
        public double Top { get; }
        public double Right { get; }
        public double Bottom { get; }
    }

    public struct CornerRadius
    {
        public CornerRadius(double uniformRadius)
        {
            TopLeft = TopRight = BottomRight = BottomLeft = uniformRadius;
        }

        public double TopLeft { get; }
        public double TopRight { get; }
        public double BottomRight { get; }
        public double BottomLeft { get; }
    }
}

namespace System.Windows.Controls
{
    public class Control : FrameworkElement
    {
        public Brush Background { get; set; }
    }

    public class UserControl : Control
    {
        public UIElement Content { get; set; }
    }

    public class Grid : FrameworkElement
    {
        public List<UIElement> Children { get; } = new List<UIElement>();
    }

    public class Border : FrameworkElement
    {
        public Brush Background { get; set; }
        public Brush BorderBrush { get; set; }
        public Thickness BorderThickness { get; set; }
        public CornerRadius CornerRadius { get; set; }
        public Thickness Padding { get; set; }
        public UIElement Child { get; set; }
    }
}

namespace System.Windows.Media
{
    public abstract class Brush : DependencyObject
    {
    }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color)
        {
            Color = color;
        }

        public Color Color { get; set; }
    }

    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }

        public static Color FromArgb(byte a, byte r, byte g, byte b)
        {
            return new Color { A = a, R = r, G = g, B = b };
        }
    }

    public static class Colors
    {
        public static Color Transparent { get { return Color.FromArgb(0, 255, 255, 255); } }
        public static Color DarkGray { get { return Color.FromArgb(255, 169, 169, 169); } }
        public static Color Blue { get { return Color.FromArgb(255, 0, 0, 255); } }
    }
}

namespace System.Windows.Media.Animation
{
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Threading
{
    /// <summary>
    /// Queues work for the plug-in to run after the call in hand, as Silverlight's UI thread does.
    /// </summary>
    public class Dispatcher
    {
        internal readonly Queue<Action> Queue = new Queue<Action>();

        public void BeginInvoke(Action a)
        {
            Queue.Enqueue(a);
        }
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    /// <summary>
    /// Stands in for the hosting page's window: what it is asked to evaluate goes to standard
    /// error, as the browser's console would show it.
    /// </summary>
    public class HtmlWindow
    {
        /// <summary>
        /// Nothing is evaluated and null is always returned, whereas in the browser Eval runs the
        /// script and returns its result.
        /// </summary>
        public object Eval(string code)
        {
            Console.Error.WriteLine(code);
            return null;
        }
    }
}
