/*
 * Shows the results passed in the navigation query string as one sentence, and returns to the
 * previous page when back is pressed.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;

namespace BEP_Calculator
{ 
	public partial class ResultPage : PhoneApplicationPage 
	{ 
		protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e) 
		{ 
			base.OnNavigatedTo(e); 

			string bep;
			string time;
			string potential;
			// The text is set only when all three keys are present, and the values are shown
			// exactly as sent, with no number formatting.
			if (NavigationContext.QueryString.TryGetValue("b", out bep) && NavigationContext.QueryString.TryGetValue("time", out time) && NavigationContext.QueryString.TryGetValue("pot", out potential))
			{
				// time is a count of months, so it is followed by "months".
				this.potention.Text = "Amount of units that must be sold to reach Break Even Point is " + bep + " units. " + potential + " " + time + " months. ";
							}
					} 

		// Constructor 
		public ResultPage() 
		{ 
			InitializeComponent(); 
		}
		
		private void back_Click(object sender, RoutedEventArgs e)
		{
			this.NavigationService.GoBack();
		}

	} 
}
