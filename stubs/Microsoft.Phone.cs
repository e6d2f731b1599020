// Stands in for the phone's runtime (Microsoft.Phone, pages and navigation): only the types and members that
// the app uses. The frame holds the pages: it builds the page of a .xaml, hands it its query and keeps the
// pages before it for GoBack.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
	public class Page : UserControl
	{
		public NavigationService NavigationService { get; internal set; }

		public NavigationContext NavigationContext { get; internal set; }

		protected virtual void OnNavigatedTo(NavigationEventArgs e)
		{
		}

		internal void NavigatedTo(NavigationEventArgs e)
		{
			OnNavigatedTo(e);
		}
	}
}

namespace System.Windows.Navigation
{
	public class NavigationEventArgs : EventArgs
	{
	}

	public class NavigationFailedEventArgs : EventArgs
	{
	}

	public class NavigationContext
	{
		public IDictionary<string, string> QueryString { get; } = new Dictionary<string, string>();
	}

	public class NavigationService
	{
		readonly PhoneApplicationFrame frame;

		internal NavigationService(PhoneApplicationFrame frame)
		{
			this.frame = frame;
		}

		public bool Navigate(Uri source)
		{
			return frame.Navigate(source);
		}

		public void GoBack()
		{
			frame.GoBack();
		}
	}
}

namespace Microsoft.Phone.Controls
{
	public class PhoneApplicationPage : Page
	{
	}

	public class PhoneApplicationFrame : ContentControl
	{
		readonly Stack<Page> backStack = new Stack<Page>();

		// The frame that the phone sends to the manifest's page: the one the app made last.
		internal static PhoneApplicationFrame Root;

		public PhoneApplicationFrame()
		{
			Root = this;
		}

		public event EventHandler<NavigationEventArgs> Navigated;

		public event EventHandler<NavigationFailedEventArgs> NavigationFailed;

		public bool CanGoBack
		{
			get { return backStack.Count > 0; }
		}

		// The path names one of the app's .xaml files; the query after "?" goes into the page's QueryString.
		public bool Navigate(Uri source)
		{
			string[] parts = source.OriginalString.TrimStart('/').Split('?', 2);
			Assembly app = Application.Current.GetType().Assembly;
			Stream xaml = app.GetManifestResourceStream(parts[0]);
			if (xaml == null)
			{
				NavigationFailed?.Invoke(this, new NavigationFailedEventArgs());
				return false;
			}
			Page page = (Page)Activator.CreateInstance(app.GetType((string)XElement.Load(xaml).Attribute(XName.Get("Class", "http://schemas.microsoft.com/winfx/2006/xaml"))));
			page.NavigationService = new NavigationService(this);
			page.NavigationContext = new NavigationContext();
			if (parts.Length == 2)
			{
				foreach (string pair in parts[1].Split('&'))
				{
					string[] keyValue = pair.Split('=', 2);
					page.NavigationContext.QueryString[keyValue[0]] = Uri.UnescapeDataString(keyValue[1]);
				}
			}
			if (Content != null)
			{
				backStack.Push((Page)Content);
			}
			Show(page);
			return true;
		}

		public void GoBack()
		{
			Show(backStack.Pop());
		}

		void Show(Page page)
		{
			NavigationEventArgs e = new NavigationEventArgs();
			Content = page;
			page.NavigatedTo(e);
			Navigated?.Invoke(this, e);
		}
	}
}

namespace Microsoft.Phone.Shell
{
	public class PhoneApplicationService
	{
		public event EventHandler<LaunchingEventArgs> Launching;

		public event EventHandler<ClosingEventArgs> Closing;

		// The stand-in phone never sends the app to the background, so these two are never raised.
#pragma warning disable CS0067
		public event EventHandler<ActivatedEventArgs> Activated;

		public event EventHandler<DeactivatedEventArgs> Deactivated;
#pragma warning restore CS0067

		internal void OnLaunching()
		{
			Launching?.Invoke(this, new LaunchingEventArgs());
		}

		internal void OnClosing()
		{
			Closing?.Invoke(this, new ClosingEventArgs());
		}
	}

	public class LaunchingEventArgs : EventArgs
	{
	}

	public class ClosingEventArgs : EventArgs
	{
	}

	public class ActivatedEventArgs : EventArgs
	{
	}

	public class DeactivatedEventArgs : EventArgs
	{
	}
}
