// Stands in for the phone's runtime (System.Windows): only the types and members that the app uses.
// LoadComponent builds a component's elements from its .xaml; layout and looks are passed over.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Xml.Linq;

namespace System.Windows
{
	public class Application
	{
		public Application()
		{
			Current = this;
		}

		public static Application Current { get; private set; }

		public SilverlightHost Host { get; } = new SilverlightHost();

		public UIElement RootVisual { get; set; }

		public IList ApplicationLifetimeObjects { get; } = new List<object>();

		public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

		// True when a handler of UnhandledException has handled the exception.
		internal bool Handles(Exception exception)
		{
			ApplicationUnhandledExceptionEventArgs e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
			UnhandledException?.Invoke(this, e);
			return e.Handled;
		}

		/// <summary>
		/// Finds the component's .xaml among the assembly's embedded resources by the name after
		/// ";component/". Only string properties, events, x:Name and children are applied, unlike
		/// the runtime's loader, which applies every attribute.
		/// </summary>
		public static void LoadComponent(object component, Uri resourceLocator)
		{
			string file = resourceLocator.OriginalString.Substring(resourceLocator.OriginalString.IndexOf(";component/") + 11);
			Build(XElement.Load(component.GetType().Assembly.GetManifestResourceStream(file)), component, component, new Dictionary<string, object>());
		}

		// Sets Text, Content and x:Name, joins each event to the component's method of that name,
		// and builds the children; attributes that no stand-in type has are passed over.
		static void Build(XElement xaml, object element, object component, Dictionary<string, object> names)
		{
			Type type = element.GetType();
			if (element is FrameworkElement frameworkElement)
			{
				frameworkElement.names = names;
			}
			foreach (XAttribute attribute in xaml.Attributes())
			{
				if (attribute.Name == XName.Get("Name", "http://schemas.microsoft.com/winfx/2006/xaml"))
				{
					names[attribute.Value] = element;
				}
				PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
				EventInfo handler = type.GetEvent(attribute.Name.LocalName);
				if (property != null && property.PropertyType.IsAssignableFrom(typeof(string)))
				{
					property.SetValue(element, attribute.Value);
				}
				else if (handler != null)
				{
					handler.AddEventHandler(element, Delegate.CreateDelegate(handler.EventHandlerType, component, attribute.Value));
				}
			}
			foreach (XElement child in xaml.Elements())
			{
				string[] name = child.Name.LocalName.Split('.');
				if (name.Length == 2)
				{
					// A property element: its children go into the collection of that name, if the stand-in has it.
					IList collection = type.GetProperty(name[1])?.GetValue(element) as IList;
					foreach (XElement item in child.Elements())
					{
						collection?.Add(Create(item, component, names));
					}
				}
				else if (element is Panel panel)
				{
					panel.Children.Add((UIElement)Create(child, component, names));
				}
				else
				{
					type.GetProperty("Content").SetValue(element, Create(child, component, names));
				}
			}
		}

		static object Create(XElement xaml, object component, Dictionary<string, object> names)
		{
			string space = xaml.Name.NamespaceName.StartsWith("clr-namespace:") ? xaml.Name.NamespaceName.Substring(14).Split(';')[0] : "System.Windows.Controls";
			object element = Activator.CreateInstance(typeof(Application).Assembly.GetType(space + "." + xaml.Name.LocalName));
			Build(xaml, element, component, names);
			return element;
		}
	}

	public class ApplicationUnhandledExceptionEventArgs : EventArgs
	{
		public Exception ExceptionObject { get; set; }

		public bool Handled { get; set; }
	}

	public static class MessageBox
	{
		/// <summary>
		/// Writes the text to the console and returns nothing, unlike Silverlight, which shows a
		/// modal message box and returns a MessageBoxResult.
		/// </summary>
		public static void Show(string messageBoxText)
		{
			Console.WriteLine(messageBoxText);
		}
	}

	public class RoutedEventArgs : EventArgs
	{
	}

	public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

	public class UIElement
	{
	}

	public class FrameworkElement : UIElement
	{
		internal Dictionary<string, object> names;

		public string Name { get; set; }

		public object FindName(string name)
		{
			return names.GetValueOrDefault(name);
		}
	}
}

namespace System.Windows.Interop
{
	public class SilverlightHost
	{
		public Settings Settings { get; } = new Settings();
	}

	public class Settings
	{
		/// <summary>
		/// Setting this changes nothing in this stub, unlike the phone runtime, where true draws
		/// frame rate counters on the screen.
		/// </summary>
		public bool EnableFrameRateCounter { get; set; }
	}
}

namespace System.Windows.Controls
{
	public class Panel : FrameworkElement
	{
		public List<UIElement> Children { get; } = new List<UIElement>();
	}

	public class Grid : Panel
	{
	}

	public class StackPanel : Panel
	{
	}

	public class TextBlock : FrameworkElement
	{
		public string Text { get; set; } = "";
	}

	public class TextBox : FrameworkElement
	{
		public string Text { get; set; } = "";
	}

	public class ContentControl : FrameworkElement
	{
		public object Content { get; set; }
	}

	public class Button : ContentControl
	{
		public event RoutedEventHandler Click;

		internal void OnClick()
		{
			Click?.Invoke(this, new RoutedEventArgs());
		}
	}

	public class UserControl : FrameworkElement
	{
		public UIElement Content { get; set; }
	}
}

namespace System.Windows.Ink
{
}

namespace System.Windows.Media.Animation
{
}
