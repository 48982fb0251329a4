/*
 * Both lifecycle methods are empty, so attaching this component changes nothing at run time.
 */
using UnityEngine;

public class MItem : MonoBehaviour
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
