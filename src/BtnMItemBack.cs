/*
 * Tapping this object closes the item menu through MainMgr.HideMItem, using the MainMgr found once
 * in Start.
 */
using UnityEngine;

public class BtnMItemBack : MonoBehaviour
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
		mainMgr.HideMItem();
	}
}
