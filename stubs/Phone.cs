// Stands in for the phone that runs the app. It creates App, raises Launching, sends App's frame to the page
// that the manifest names and shows on the console what App has made its RootVisual. Each line of input then:
// "Name=text" types into the TextBox of that x:Name, "Name" (or "tap Name") taps the Button of that x:Name,
// "back" presses the Back key. The Back key on the first page, or the end of input, raises Closing and ends the app.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Xml.Linq;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace StandIn
{
	public class Phone
	{
		readonly Application app;
		readonly PhoneApplicationFrame frame;

		public Phone()
		{
			Assembly assembly = typeof(Phone).Assembly;
			app = (Application)Activator.CreateInstance(assembly.GetTypes().Single(type => type.IsSubclassOf(typeof(Application))));
			frame = PhoneApplicationFrame.Root;
			foreach (PhoneApplicationService service in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>())
			{
				service.OnLaunching();
			}
			XElement manifest = XElement.Load(assembly.GetManifestResourceStream("WMAppManifest.xml"));
			frame.Navigate(new Uri("/" + manifest.Descendants("DefaultTask").Single().Attribute("NavigationPage").Value, UriKind.Relative));
			Show(app.RootVisual);
		}

		static void Main()
		{
			Phone phone = new Phone();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				if (!phone.Input(line))
				{
					return;
				}
			}
			phone.Close();
		}

		// Returns false when the app has closed. An exception from the app goes to its UnhandledException and,
		// left unhandled there, ends the app.
		public bool Input(string line)
		{
			string[] typed = line.Split('=', 2);
			object element = ((Page)frame.Content).FindName(line.StartsWith("tap ") ? line.Substring(4) : typed[0]);
			try
			{
				if (line == "back" && !frame.CanGoBack)
				{
					return Close();
				}
				else if (line == "back")
				{
					frame.GoBack();
				}
				else if (typed.Length == 2 && element is TextBox box)
				{
					box.Text = typed[1];
				}
				else if (element is Button button)
				{
					button.OnClick();
				}
			}
			catch (Exception e) when (app.Handles(e))
			{
			}
			Console.WriteLine();
			Show(app.RootVisual);
			return true;
		}

		bool Close()
		{
			foreach (PhoneApplicationService service in app.ApplicationLifetimeObjects.OfType<PhoneApplicationService>())
			{
				service.OnClosing();
			}
			return false;
		}

		static void Show(object element)
		{
			if (element is TextBlock block && block.Text != "")
			{
				Console.WriteLine(block.Text);
			}
			else if (element is TextBox box)
			{
				Console.WriteLine(box.Name + "=" + box.Text);
			}
			else if (element is Button button)
			{
				Console.WriteLine("[" + button.Content + "] " + button.Name);
			}
			else if (element is Panel panel)
			{
				foreach (UIElement child in panel.Children)
				{
					Show(child);
				}
			}
			else if (element is ContentControl control)
			{
				Show(control.Content);
			}
			else if (element is UserControl page)
			{
				Show(page.Content);
			}
		}
	}
}
