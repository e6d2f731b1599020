/*
 * Takes five numeric inputs for a Break Even Point calculation, checks that none is empty, works
 * out the units to sell and the months needed to sell them, and sends the results to ResultPage in
 * the navigation query string. The info and about buttons only show fixed text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Phone.Controls;
 
namespace BEP_Calculator
{ 
	public partial class MainPage : PhoneApplicationPage 
	{ 
		// Constructor 
		public MainPage() 
		{ 
			InitializeComponent(); 
			
		} 

		// Fixed cost - Info
		private void Q1_Click(object sender, RoutedEventArgs e) 
		{ 
			AnswerText.Text = "fixed cost is the cost of a fixed amount even if your business does not currently produce such as employee salaries, cost of machinery depreciation, insurance costs, the cost of building rental, etc";
		}

		//Variable cost - Info
		private void Q2_Click(object sender, RoutedEventArgs e) 
		{ 
			AnswerText.Text = "variable cost is the cost that amount will increase with increasing amount of production. For example, the cost of raw materials, fuel, electricity costs, etc";
		}

		//Price per unit - Info
		private void Q3_Click(object sender, RoutedEventArgs e) 
		{ 
			AnswerText.Text = "price per unit is the selling price of goods or services produced";
		}
		
		//About applications - Info
		private void about_Click(object sender, RoutedEventArgs e) 
		{ 
			MessageBox.Show("BEP Calculator is a simple application to calculate Break Even Point. It's useful when you will make a business and don't want to be confused with calculation on the paper. For more info about this application, follow @bepcalcdev. Also published in www.bepcalc.example");
		}

		//Calculate Break Even Point
		private void calculate_Click(object sender, RoutedEventArgs e)
		{
			// Fields are checked in this order and only the first empty one is reported, after
			// which the click does nothing more.
			if (ProductionAmountBox.Text == "")
			{
				MessageBox.Show("Please input Amount of production");
			}
			else
				if (FixedCostBox.Text == "")
				{
					MessageBox.Show("Please input Fixed cost");
				}
				else
					if (VariableCostBox.Text == "")
					{
						MessageBox.Show("Please input Variable cost");
					}
					else
						if (PriceBox.Text == "")
						{
							MessageBox.Show("Please input Price/unit");
						}
						else
							if (TargetSalesBox.Text == "")
							{
								MessageBox.Show("Please input Selling target/day");
							}

							else
							{
								// Variable cost is read as a total for the whole production
								// amount, so it is divided by amount below to get a per-unit cost.
								double amount = Convert.ToDouble(ProductionAmountBox.Text);
								double fixcost = Convert.ToDouble(FixedCostBox.Text);
								double varcost = Convert.ToDouble(VariableCostBox.Text);
								double priceunit = Convert.ToDouble(PriceBox.Text);
								double selling = Convert.ToDouble(TargetSalesBox.Text);
								// Below or at the variable cost per unit, no amount of sales reaches Break Even Point.
								if (priceunit <= varcost / amount)
								{
									MessageBox.Show("Price/unit must be more than Variable cost / Amount of production");
									return;
								}
								// Units to sell are fixed cost divided by the margin per unit; for
								// example, fixed 1000, variable 500 over 100 units (5 each) and
								// price 10 give 1000 / 5 = 200 units.
								double bep = fixcost / (priceunit - varcost / amount);
								// The selling target is per day and a month counts as 30 days, so
								// 200 units at 2 a day gives 200 / 60 ≈ 3.33 months, which falls
								// in the first band.
								double time = bep / (selling * 30);
								String pot;
								// Bands are inclusive: up to 6 months, over 6 up to 12, and
								// anything longer.
								if (time <= 6)
								{
									pot = "Business would you make have good prospects for the future, with a grace period to achieve Break Even Point of relatively short, ie ";
								}
								else
									if (time <= 12)
									{
										pot = "Business would you make have good prospects, with a grace period to achieve Break Even Point is not too long, that is ";
									}
									else
									{
										pot = "Business would you make have quite good prospects, but the time to reach Break Even The point is quite long, which is ";
									}
							
							
								// The keys b, time and pot are the ones ResultPage reads, and each
								// pot sentence ends so that the month count can follow it.
								this.NavigationService.Navigate(new Uri("/bep.xaml?b=" + Convert.ToString(bep) + "&time=" + Convert.ToString(time) + "&pot=" + pot, UriKind.Relative));
							
									}
		}

	} 
}
