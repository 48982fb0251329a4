/*
 * A shop button that trades gold for one player stat, chosen by kind. Every frame Update hides the
 * button's renderer when the price is above the player's gold or the stat has reached MainMgr.max.
 * OnMouseDown repeats that check before buying. A purchase takes the gold, raises the stat and its
 * next price, plays a sound and asks MainMgr to refresh the shop.
 */
using UnityEngine;

public class BtnMShopBuy : MonoBehaviour
{
	MainMgr mainMgr;
	Player player;
	Renderer _renderer;
	
	/// <summary>
	/// Expected to be "hp", "str", "def", "speed" or "luck". Any other value makes both GetPrice
	/// and GetParam return MainMgr.max, so the button stays hidden and never buys.
	/// </summary>
	public string kind;

	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		mainMgr = FindObjectOfType<MainMgr>();
		player = FindObjectOfType<Player>();
		_renderer = GetComponent<Renderer>();
	}

	//---------------------------
	// update メソッド
	//---------------------------
	void Update()
	{
		int price = GetPrice();
		int param = GetParam();
		
		if (price > player.gold || param >= mainMgr.max)
		{
			_renderer.enabled = false;
		}
		else
		{
			_renderer.enabled = true;
		}
	}
	
	int GetPrice()
	{
		int price = mainMgr.max;
		if (kind == "hp")
		{
			price = player.hp_price;
		}
		else if (kind == "str")
		{
			price = player.str_price;
		}
		else if (kind == "def")
		{
			price = player.def_price;
		}
		else if (kind == "speed")
		{
			price = player.speed_price;
		}
		else if (kind == "luck")
		{
			price = player.luck_price;
		}
		return price;
	}
	
	int GetParam()
	{
		int param = mainMgr.max;
		if (kind == "hp")
		{
			param = player.hp_max;
		}
		else if (kind == "str")
		{
			param = player.str;
		}
		else if (kind == "def")
		{
			param = player.def;
		}
		else if (kind == "speed")
		{
			param = player.speed;
		}
		else if (kind == "luck")
		{
			param = player.luck;
		}
		return param;
	}

	//---------------------------
	// onmousedown メソッド
	//---------------------------
	void OnMouseDown()
	{
		int price = GetPrice();
		int param = GetParam();
		
		// A disabled renderer does not stop taps, because OnMouseDown comes from the collider, so
		// the affordability check has to be made again here.
		if (price > player.gold || param >= mainMgr.max)
		{
			return; // 買えない
		}

		// プレイヤーお金減算
		player.gold -= price;

		// プレイヤー値反映
		if (kind == "hp")
		{
			// HP gives 5 max HP and 5 current HP, each capped at MainMgr.max. The other stats rise
			// by 1 with no cap here. Every kind's next price rises by 100, capped at max.
			player.hp_max += 5;
			if (player.hp_max > mainMgr.max)
			{
				player.hp_max = mainMgr.max;
			}
			player.hp += 5;
			if (player.hp > mainMgr.max)
			{
				player.hp = mainMgr.max;
			}
			player.hp_price += 100;
			if (player.hp_price > mainMgr.max)
			{
				player.hp_price = mainMgr.max;
			}
		}
		else if (kind == "str")
		{
			player.str += 1;
			player.str_price += 100;
			if (player.str_price > mainMgr.max)
			{
				player.str_price = mainMgr.max;
			}
		}
		else if (kind == "def")
		{
			player.def += 1;
			player.def_price += 100;
			if (player.def_price > mainMgr.max)
			{
				player.def_price = mainMgr.max;
			}
		}
		else if (kind == "speed")
		{
			player.speed += 1;
			player.speed_price += 100;
			if (player.speed_price > mainMgr.max)
			{
				player.speed_price = mainMgr.max;
			}
		}
		else if (kind == "luck")
		{
			player.luck += 1;
			player.luck_price += 100;
			if (player.luck_price > mainMgr.max)
			{
				player.luck_price = mainMgr.max;
			}
		}

		// buy sound
		Sound.PlaySe("se_buy", 3);

		// shop リフレッシュ
		mainMgr.RefreshMShop();
	}
}
