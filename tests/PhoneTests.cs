using System;
using System.IO;
using StandIn;
using Xunit;

namespace BEP_Calculator.Tests
{
	// Each test starts the app as the stand-in phone does and works it through the phone's input.
	// One class: Application.Current is one per process.
	public class PhoneTests
	{
		readonly StringWriter screen = new StringWriter();
		readonly Phone phone;

		/// <summary>
		/// Typed in this order by Calculate, which then overwrites TargetSalesBox with its own
		/// target. With a target of "10", the main page ends up showing exactly these five lines.
		/// </summary>
		static readonly string[] Figures = { "ProductionAmountBox=100", "FixedCostBox=1000", "VariableCostBox=500", "PriceBox=15", "TargetSalesBox=10" };

		public PhoneTests()
		{
			Console.SetOut(screen);
			phone = new Phone();
		}

		string Calculate(string target)
		{
			foreach (string figure in Figures)
			{
				Input(figure);
			}
			Input("TargetSalesBox=" + target);
			return Input("calculate");
		}

		// What the phone shows after one line of input.
		string Input(string line)
		{
			// Clears the buffer rather than making a new writer, so the writer handed to
			// Console.SetOut keeps receiving the output.
			screen.GetStringBuilder().Clear();
			phone.Input(line);
			return screen.ToString();
		}

		[Fact]
		public void StartShowsTheMainPage()
		{
			Assert.Equal("BEP CALCULATOR\nbreak even point\nAmount of production\nProductionAmountBox=\nFixed cost\nFixedCostBox=\n[?] FixedCostHelpButton\n"
				+ "Variable cost\nVariableCostBox=\n[?] VariableCostHelpButton\nPrice/unit\nPriceBox=\n[?] PriceHelpButton\nSelling target/day\nTargetSalesBox=\n"
				+ "[Calculate] calculate\n[About] about\n", screen.ToString());
		}

		[Fact]
		public void CalculateComputesNothingForAnEmptyBoxOrAPriceAtOrBelowCost()
		{
			Input("ProductionAmountBox=100");
			Input("VariableCostBox=500");
			string shown = Input("calculate");
			Assert.StartsWith("Please input Fixed cost\n\nBEP CALCULATOR\nbreak even point\n", shown);
			Input("FixedCostBox=1000");
			Input("PriceBox=5");
			Input("TargetSalesBox=10");
			shown = Input("calculate");
			Assert.StartsWith("Price/unit must be more than Variable cost / Amount of production\n\nBEP CALCULATOR\nbreak even point\n", shown);
		}

		[Fact]
		public void EachHelpButtonExplainsItsField()
		{
			Assert.Contains("\nfixed cost is the cost of a fixed amount even if", Input("FixedCostHelpButton"));
			Assert.Contains("\nvariable cost is the cost that amount will increase", Input("VariableCostHelpButton"));
			Assert.Contains("\nprice per unit is the selling price of goods or services produced\n", Input("PriceHelpButton"));
		}

		[Fact]
		public void AboutShowsItsText()
		{
			Assert.StartsWith("BEP Calculator is a simple application to calculate Break Even Point.", Input("about"));
		}

		[Fact]
		public void LettersInABoxEndTheAppThroughUnhandledException()
		{
			foreach (string box in new[] { "ProductionAmountBox", "FixedCostBox", "VariableCostBox", "PriceBox", "TargetSalesBox" })
			{
				Input(box + "=abc");
			}
			// Calls phone.Input directly rather than this class's Input, so the FormatException
			// that the app's UnhandledException leaves unhandled reaches the assertion.
			Assert.Throws<FormatException>(() => phone.Input("calculate"));
		}

		[Fact]
		public void CalculateShowsTheResultPage()
		{
			Assert.Equal("\nBEP CALCULATOR\nresult\nAmount of units that must be sold to reach Break Even Point is 100 units. Business would you make have good prospects "
				+ "for the future, with a grace period to achieve Break Even Point of relatively short, ie  0.3333333333333333 months. \n[Back] back\n", Calculate("10"));
		}

		[Fact]
		public void EachSpanOfMonthsHasItsRating()
		{
			Assert.Contains(" relatively short, ie  6 months. ", Calculate("0.5555555555555556"));
			Input("back");
			Assert.Contains(" is not too long, that is  12 months. ", Calculate("0.2777777777777778"));
			Input("back");
			Assert.Contains(" is quite long, which is  12.003360941063498 months. ", Calculate("0.2777"));
		}

		[Fact]
		public void BackButtonAndBackKeyReturnToTheTypedFigures()
		{
			Calculate("10");
			string shown = Input("tap back") + Input("calculate") + Input("back");
			foreach (string figure in Figures)
			{
				// Each figure line must appear twice: once on the main page after tapping back,
				// and once after the Back key. The result page in between shows no boxes. The
				// leading newline stops a match inside a longer line.
				Assert.Equal(2, shown.Split("\n" + figure + "\n").Length - 1);
			}
		}
	}
}
