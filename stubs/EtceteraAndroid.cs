// Stand-in for the Android plugin that shows native dialogs and the e-mail composer: nothing is
// shown on a screen; it prints what it would show, and the host answers the open alert.
using System;
using UnityEngine;

public static class EtceteraAndroid
{
	internal static string[] alertButtons;

	public static void showAlert(string title, string message, string positiveButton)
	{
		showAlert(title, message, positiveButton, null);
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		alertButtons = negativeButton == null ? new string[] { positiveButton } : new string[] { positiveButton, negativeButton };
		Engine.Print("[alert] " + title + "|" + message + "| [" + string.Join("] [", alertButtons) + "]");
	}

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Engine.Print("[e-mail] to: " + toAddress + " subject: " + subject + " text: " + text);
	}
}

public static class EtceteraAndroidManager
{
	public static event Action<string> alertButtonClickedEvent;
	public static event Action alertCancelledEvent;

	// The host answers the open alert with one of its buttons' text.
	public static void answerAlert(string button)
	{
		if (EtceteraAndroid.alertButtons == null || Array.IndexOf(EtceteraAndroid.alertButtons, button) < 0)
		{
			Engine.Print("[alert] no open alert has the button " + button);
			return;
		}
		EtceteraAndroid.alertButtons = null;
		if (alertButtonClickedEvent != null)
			alertButtonClickedEvent(button);
	}

	public static void cancelAlert()
	{
		if (EtceteraAndroid.alertButtons == null)
		{
			Engine.Print("[alert] no alert is open");
			return;
		}
		EtceteraAndroid.alertButtons = null;
		if (alertCancelledEvent != null)
			alertCancelledEvent();
	}
}
