/*
 * Floats this object up 0.02 units per fixed step and destroys it once its world y reaches 5.
 * Starting from y 0, that takes 250 steps.
 */
using UnityEngine;

public class Levelup : MonoBehaviour
{
	void Start()
	{
	}

	//---------------------------
	// fixedupdate メソッド
	//---------------------------
	void FixedUpdate()
	{
		Vector3 position = transform.position;
		position.y += 0.02f;
		transform.position = position;
		
		if (position.y >= 5)
		{
			Destroy(gameObject);
		}
	}
}
