/*
 * Holds a product button's check state, its two sprite names and its product code.
 */
using System;
using UnityEngine;

[Serializable]
public class Checkbox : MonoBehaviour
{
	public bool @checked;
	public string checkedSprite;
	public string uncheckedSprite;
	public string productCode;
}
