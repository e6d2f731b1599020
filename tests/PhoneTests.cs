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

		public PhoneTests()
		{
			Console.SetOut(screen);
			phone = new Phone();
		}

		// What the phone shows after one line of input.
		string Input(string line)
		{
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
		public void CalculateNamesTheFirstEmptyBoxAndStaysOnTheMainPage()
		{
			Input("ProductionAmountBox=100");
			Input("VariableCostBox=500");
			string shown = Input("calculate");
			Assert.StartsWith("Please input Fixed cost\n\nBEP CALCULATOR\nbreak even point\n", shown);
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
			Assert.Throws<FormatException>(() => phone.Input("calculate"));
		}
	}
}
