// Unity's part: the store as the scene holds it, in the main menu or in game. One GameObject with MainMenu or
// GameManager, GeneralGUI and InApps; the store window (GeneralGUI's open interface) holding the coins and the
// gems menu and the two tabs; a product button (tk2dUIItem with a Checkbox, a tk2dSprite as its child) for each
// default and each product code given. The Inspector's fields are set as the scene holds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class StoreScene
{
	public InApps inApps;
	public GeneralGUI gui;
	public Transform storeWindow = new GameObject().transform;
	public Dictionary<string, tk2dUIItem> buttons = new Dictionary<string, tk2dUIItem>();

	public StoreScene(bool ingame, params string[] productCodes)
	{
		GameObject store = new GameObject();
		store.AddComponent(ingame ? typeof(GameManager) : typeof(MainMenu));
		gui = (GeneralGUI)(store.AddComponent(typeof(GeneralGUI)));
		inApps = (InApps)(store.AddComponent(typeof(InApps)));
		gui.activeInterface = storeWindow;
		inApps.coinsMenu = Child(storeWindow, -1);
		inApps.gemsMenu = Child(storeWindow, 5);
		inApps.coinsTabButton = Child(storeWindow, 0);
		inApps.coinsTabButton.gameObject.AddComponent(typeof(tk2dSprite));
		inApps.gemsTabButton = Child(storeWindow, 0);
		inApps.gemsTabButton.gameObject.AddComponent(typeof(tk2dSprite));
		inApps.coinsDefaultProductButton = Button("coins.1.99");
		inApps.gemsDefaultProductButton = Button("gems.1.99");
		inApps.itemChecked = inApps.coinsDefaultProductButton;
		foreach (string productCode in productCodes)
		{
			if (!buttons.ContainsKey(productCode))
			{
				Button(productCode);
			}
		}
	}

	public virtual Transform Child(Transform parent, float z)
	{
		Transform child = new GameObject().transform;
		child.SetParent(parent);
		child.localPosition.z = z;
		return child;
	}

	public virtual tk2dUIItem Button(string productCode)
	{
		Transform button = Child(productCode.StartsWith("gems") ? inApps.gemsMenu : inApps.coinsMenu, 0);
		Checkbox checkbox = (Checkbox)(button.gameObject.AddComponent(typeof(Checkbox)));
		checkbox.productCode = productCode;
		checkbox.checkedSprite = "checkbox_on";
		checkbox.uncheckedSprite = "checkbox_off";
		Child(button, 0).gameObject.AddComponent(typeof(tk2dSprite));
		buttons[productCode] = (tk2dUIItem)(button.gameObject.AddComponent(typeof(tk2dUIItem)));
		return buttons[productCode];
	}

	public virtual string Screen()
	{
		return "selected " + inApps.productChecked
			+ " | in front: " + (inApps.coinsMenu.localPosition.z < inApps.gemsMenu.localPosition.z ? "coins" : "gems")
			+ " | tabs " + ((tk2dSprite)(inApps.coinsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).spriteName
			+ ", " + ((tk2dSprite)(inApps.gemsTabButton.GetComponentInChildren(typeof(tk2dSprite)))).spriteName
			+ " | message: " + gui.messageTitle + " / " + gui.messageText
			+ " | coins " + PlayerPrefs.GetInt("Gold") + ", gems " + PlayerPrefs.GetInt("Gems");
	}
}
