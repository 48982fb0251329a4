/*
 * Start and Update do nothing, so attaching this component adds no camera behaviour.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour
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
