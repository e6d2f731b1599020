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

			string bep2;
			string time2;
			string potential;
			// All three keys must be present. If any is missing, the result text stays empty.
			if (NavigationContext.QueryString.TryGetValue("b", out bep2) && NavigationContext.QueryString.TryGetValue("time", out time2) && NavigationContext.QueryString.TryGetValue("pot", out potential))
			{
				// time2 is a count of months, so it is followed by "months".
				this.potention.Text = "Amount of units that must be sold to reach Break Even Point is " + bep2 + " units. " + potential + " " + time2 + " months. ";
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
