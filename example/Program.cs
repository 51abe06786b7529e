// Does Unity's part for the main-menu store: builds it as the scene holds it, calls Start, then for each product
// code given (e.g. coins.4.99 gems.19.99) taps its tab, its button and Buy, printing the screen after each.
using System;

public class Program
{
	public static void Main(string[] productCodes)
	{
		StoreScene scene = new StoreScene(false, productCodes);
		scene.inApps.Start();
		Console.WriteLine("Start: " + scene.Screen());
		foreach (string productCode in productCodes)
		{
			if (productCode.StartsWith("gems"))
			{
				scene.inApps.ShowGemsMenu();
			}
			else
			{
				scene.inApps.ShowCoinsMenu();
			}
			Console.WriteLine("Tab: " + scene.Screen());
			scene.inApps.CheckboxPurchase(scene.buttons[productCode]);
			Console.WriteLine("Product " + productCode + ": " + scene.Screen());
			scene.inApps.MakePurchase();
			Console.WriteLine("Buy: " + scene.Screen());
		}
	}
}
