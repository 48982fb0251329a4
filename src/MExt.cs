/*
 * Start and Update are empty, so this component adds no behaviour to its object.
 */
using UnityEngine;

public class MExt : MonoBehaviour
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
