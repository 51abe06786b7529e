// Stand-in for 2D Toolkit (the renderer's UI kit, not rebuilt): a button, and a sprite that keeps the name of the sprite it shows.
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
}

public class tk2dSprite : MonoBehaviour
{
	public string spriteName;

	public void SetSprite(string name)
	{
		spriteName = name;
	}
}
