/*
 * Keeps the title and text of the message shown, and closes the open interface by setting its z to
 * 5 and forgetting it.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class GeneralGUI : MonoBehaviour
{
	public string messageTitle;
	public string messageText;
	public Transform activeInterface;

	public virtual IEnumerator ShowMessage(string title, string text)
	{
		messageTitle = title;
		messageText = text;
		yield break;
	}

	public virtual void CloseActiveInterface()
	{
		// Does nothing when no interface is open.
		if (activeInterface)
		{
			Vector3 hideposition = activeInterface.localPosition;
			hideposition.z = 5;
			activeInterface.localPosition = hideposition;
			activeInterface = null;
		}
	}
}
