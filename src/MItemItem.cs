/*
 * One slot in the item menu. It is visible only when MainMgr.is_item[item_id - 1] is 1, a check
 * made once in Start. A tap checks ownership again and passes the id and the slot's position to
 * MainMgr.MItemSelect.
 */
using UnityEngine;

public class MItemItem : MonoBehaviour
{
	/// <summary>
	/// Starts at 1: item_id 1 reads is_item[0], and a value of 0 or less would index before the
	/// start of the array.
	/// </summary>
	public int item_id = 1;
	MainMgr mainMgr;
	Renderer _renderer;
	
	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		mainMgr = FindObjectOfType<MainMgr>();
		_renderer = GetComponent<Renderer>();
		if (mainMgr.is_item[item_id - 1] == 1)
		{
			_renderer.enabled = true;
		}
		else
		{
			_renderer.enabled = false;
		}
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
		if (mainMgr.is_item[item_id - 1] == 1)
		{
			mainMgr.MItemSelect(item_id, transform.position);
		}
		else
		{
			Debug.Log("存在していません");
		}
	}
}
