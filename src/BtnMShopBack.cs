/*
 * Tapping this object closes the shop menu through MainMgr.HideMShop. The MainMgr is looked up
 * once in Start and reused on every tap.
 */
using UnityEngine;

public class BtnMShopBack : MonoBehaviour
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

	//---------------------------
	// onmousedown メソッド
	//---------------------------
	void OnMouseDown()
	{
		mainMgr.HideMShop();
	}
}
