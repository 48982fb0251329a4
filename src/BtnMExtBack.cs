/*
 * Tapping this object closes the extension menu by calling HideMExt on the MainMgr that Start
 * finds once and keeps.
 */
using UnityEngine;

public class BtnMExtBack : MonoBehaviour
{
	MainMgr mainMgr;

	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		mainMgr = FindObjectOfType<MainMgr>();
	}

	//---------------------------
	// update メソッド
	//---------------------------
	void Update()
	{
	}
	
	void OnMouseDown()
	{
		mainMgr.HideMExt();
	}
}
