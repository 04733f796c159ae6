using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The one dialog: a title, a message and at most one button. Moved in and out as UIFrontpage
/// moves menus. Static methods use instance, which is set in Awake.
/// </summary>
public class UIConfirm : MonoBehaviour {
	public static UIConfirm instance;

	public UILabel titleLabel;
	public UILabel messageLabel;
	public GameObject[] buttonGOs;		// One for each ConfirmButton, in its order

	Action onConfirm;

	void Awake () {
		instance = this;
	}

	public static void Show(string title, string message, Action onConfirm, ConfirmButton button)
	{
		Open(title, message);
		instance.buttonGOs[(int)button].SetActive(true);
		instance.onConfirm = onConfirm;
	}

	// No button: the notice hides itself after that many seconds.
	public static void ShowNotice(string title, string message, float seconds)
	{
		Open(title, message);
		instance.StartCoroutine(instance.HideCoroutine(seconds));
	}

	static void Open(string title, string message)
	{
		instance.titleLabel.text = title;
		instance.messageLabel.text = message;
		foreach(var go in instance.buttonGOs) go.SetActive(false);
		UIFrontpage.ToggleMenu(instance.gameObject.name);
	}

	IEnumerator HideCoroutine(float seconds)
	{
		yield return new WaitForSeconds(seconds);
		Close();
	}

	public void Confirm()
	{
		Close();
		if(onConfirm != null) onConfirm();
	}

	public void Close()
	{
		UIFrontpage.ToggleMenu(gameObject.name, false);
	}
}
