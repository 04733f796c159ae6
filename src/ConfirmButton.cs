/*
 * Values passed as the last argument of UIConfirm.Show for the dialog's button.
 */
using UnityEngine;


	public enum ConfirmButton
	{
		Yes,
		Share,
		Connect
	}
