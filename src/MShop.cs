/*
 * Both methods are empty, so the component carries no logic of its own.
 */
using UnityEngine;

public class MShop : MonoBehaviour
{
	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
	}

	//---------------------------
	// update メソッド
	//---------------------------
	void Update()
	{
	}
}
