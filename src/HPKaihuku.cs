/*
 * Clicking this object's collider refills the scene Player's hit points to their current maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class HPKaihuku : MonoBehaviour {

	private MainMgr mainMgr;
	private Player player;
	// Use this for initialization
	void Start () {
		mainMgr = FindObjectOfType<MainMgr>();
		player = FindObjectOfType<Player>();
	}
	
	void OnMouseDown () 
	{
		player.hp = player.hp_max;
	}
}
