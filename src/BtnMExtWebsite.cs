/*
 * On a tap, opens one fixed website link, whatever the platform.
 */
using UnityEngine;

public class BtnMExtWebsite : MonoBehaviour
{
	//---------------------------
	// onmousedown メソッド
	//---------------------------
	void OnMouseDown()
	{
		Application.OpenURL("http://www.example-studio.example/");
	}
}
