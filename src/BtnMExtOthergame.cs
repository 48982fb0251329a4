/*
 * On a tap, opens the developer page in the store of the running platform, one link for Android
 * and another for iPhone; any other platform, such as the editor, does nothing.
 */
using UnityEngine;

public class BtnMExtOthergame : MonoBehaviour
{
	//---------------------------
	// onmousedown メソッド
	//---------------------------
	void OnMouseDown()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("https://play.google.com/store/apps/developer?id=example-studio");
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("https://itunes.apple.com/jp/developer/example-studio/id0000000000");
		}
	}
}
