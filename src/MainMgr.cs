/*
 * Central state of the Main scene. Awake copies the saved items, chest flags and player stats into
 * its arrays and the Player; Start looks up the menus and the head-right panel by path, starts the
 * main BGM and then hides the three menus. Other scripts call in to open or close a menu, which
 * flips isActive, to fill the panel with text, an item icon or an enemy's display copy, to lower
 * the clear count toward the floor's chest, and to save. FixedUpdate only counts down the panel's
 * hide timer.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the progress (items, the floors' chests), loads it in Awake before the enemies read it,
/// and saves it with the player's stats. Runs the menus and the head-right panel; isActive false
/// stops play.
/// </summary>
public class MainMgr : MonoBehaviour
{
	public int max = 9999;
	/// <summary>
	/// Floors count from 1; is_treasure[floor - 1] is this floor's slot.
	/// </summary>
	public int floor = 1;
	public int clear_cnt = 1;
	public string[] item_names = new string[60];
	/// <summary>
	/// One slot per item at index item id minus one; the tests mark ownership with 1.
	/// </summary>
	public int[] is_item = new int[60];
	// 1フロアに1つ (10フロア)
	public int[] is_treasure = new int[10];
	/// <summary>
	/// Set to 1 once a floor's chest has been taken; the treasure test reads slot 0 after a reload.
	/// </summary>
	public int[] is_treasure_get = new int[10];
	/// <summary>
	/// Cleared while a menu is open, during the level-up flash and after death.
	/// </summary>
	public bool isActive = true;
	public string bgmKind = "main";

	Player player;
	GameObject objMShop;
	GameObject objMItem;
	GameObject objMExt;
	GameObject objMItemCursor;
	Text textMShopPrice;
	Text textMItem;
	GameObject objHeadRight;
	GameObject objHeadRightEnemy;
	Text textHeadRight;
	Renderer headRightItemRenderer;
	Enemy headRightEnemy;
	int headRightEnemyId;
	/// <summary>
	/// Fixed steps left before the panel hides; 0 means no countdown.
	/// </summary>
	int timerHeadRightHide;

	//---------------------------
	// アウェイク
	//---------------------------
	void Awake()
	{
		player = FindObjectOfType<Player>();
		PlayerPrefsIO(false);
		// hp is not among the saved keys, so each load of the scene starts the player at full HP.
		player.hp = player.hp_max;
	}

	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		// Find sees only active objects, so these lookups must come before the menus are hidden
		// below.
		objMShop = GameObject.Find("MShop");
		objMItem = GameObject.Find("MItem");
		objMExt = GameObject.Find("MExt");
		objMItemCursor = GameObject.Find("MItem/Cursor");
		textMShopPrice = GameObject.Find("MShop/TextPrice").GetComponent<Text>();
		textMItem = GameObject.Find("MItem/Text").GetComponent<Text>();
		objHeadRight = GameObject.Find("HeadRight");
		objHeadRightEnemy = GameObject.Find("HeadRight/HeadRightEnemy");
		textHeadRight = GameObject.Find("HeadRight/Text").GetComponent<Text>();
		headRightItemRenderer = FindObjectOfType<HeadRightItemDisp>().GetComponent<Renderer>();

		Sound.LoadBgm("bgm_main", "bgm_main");
		Sound.PlayBgm("bgm_main", true);
		bgmKind = "main";

		objMShop.SetActive(false);
		objMItem.SetActive(false);
		objMExt.SetActive(false);
	}

	//---------------------------
	// fixedupdate メソッド
	//---------------------------
	void FixedUpdate()
	{
		// ヘッド右 非表示タイマー
		if (timerHeadRightHide > 0)
		{
			timerHeadRightHide--;
			if (timerHeadRightHide == 0)
			{
				objHeadRight.SetActive(false);
			}
		}
	}

	//---------------------------
	// セーブ・ロード
	//---------------------------
	public void SavePlayerPrefs()
	{
		PlayerPrefsIO(true);
	}

	void PlayerPrefsIO(bool isSave)
	{
		// One list of keys serves both directions, so save and load stay in step; item keys use
		// the array index, "is_item28" for item 29.
		for (int i = 0; i < is_item.Length; i++)
		{
			is_item[i] = Pref("is_item" + i, is_item[i], isSave);
		}
		for (int i = 0; i < is_treasure.Length; i++)
		{
			is_treasure[i] = Pref("is_treasure" + i, is_treasure[i], isSave);
			is_treasure_get[i] = Pref("is_treasure_get" + i, is_treasure_get[i], isSave);
		}
		player.hp_max = Pref("hp_max", player.hp_max, isSave);
		player.str = Pref("str", player.str, isSave);
		player.def = Pref("def", player.def, isSave);
		player.speed = Pref("speed", player.speed, isSave);
		player.luck = Pref("luck", player.luck, isSave);
		player.gold = Pref("gold", player.gold, isSave);
		player.level = Pref("level", player.level, isSave);
		player.exp = Pref("exp", player.exp, isSave);
		player.hp_price = Pref("hp_price", player.hp_price, isSave);
		player.str_price = Pref("str_price", player.str_price, isSave);
		player.def_price = Pref("def_price", player.def_price, isSave);
		player.speed_price = Pref("speed_price", player.speed_price, isSave);
		player.luck_price = Pref("luck_price", player.luck_price, isSave);
	}

	// Saves value, or loads it with value as the default.
	int Pref(string key, int value, bool isSave)
	{
		// On load the current value is the default, so a key never saved keeps what the Inspector
		// or the host set.
		if (isSave)
		{
			PlayerPrefs.SetInt(key, value);
			return value;
		}
		return PlayerPrefs.GetInt(key, value);
	}

	//---------------------------
	// メニュー (メイン画面のボタンから)
	//---------------------------
	public void ShowMShop()
	{
		ShowMenu(objMShop, true);
		RefreshMShop();
	}

	public void HideMShop()
	{
		ShowMenu(objMShop, false);
	}

	public void ShowMItem()
	{
		ShowMenu(objMItem, true);
	}

	public void HideMItem()
	{
		ShowMenu(objMItem, false);
	}

	public void ShowMExt()
	{
		ShowMenu(objMExt, true);
	}

	public void HideMExt()
	{
		ShowMenu(objMExt, false);
	}

	// A menu that is shown stops play.
	void ShowMenu(GameObject menu, bool isShow)
	{
		menu.SetActive(isShow);
		isActive = !isShow;
	}

	public void RefreshMShop()
	{
		textMShopPrice.text = "HP " + player.hp_price + "G\nSTR " + player.str_price + "G\nDEF " + player.def_price + "G\nSPEED " + player.speed_price + "G\nLUCK " + player.luck_price + "G";
		player.RefreshTextParams();
		// Saving here makes each purchase that refreshes the shop survive a reload or a death.
		SavePlayerPrefs();
	}

	public void MItemSelect(int item_id, Vector3 position)
	{
		objMItemCursor.transform.position = position;
		textMItem.text = GetItemName(item_id);
	}

	public string GetItemName(int item_id)
	{
		// Item ids run 1 to 60; 0 or anything above 60 is out of range.
		return item_names[item_id - 1];
	}

	//---------------------------
	// ヘッド右
	//---------------------------
	public void ShowHeadRightBase(string text)
	{
		ShowHeadRight(text, false, false);
	}

	// The icon is set by the caller (HeadRightItemDisp.SetSprite).
	public void ShowHeadRightItem(int item_id, string text)
	{
		ShowHeadRight(text, true, false);
	}

	// Shows a display copy of the enemy; the copy of another enemy is replaced.
	public void ShowHeadRightEnemy(int enemy_id, string enemy_prefab, string enemy_name, int hp, int hp_max, int v_damage, int v_critical)
	{
		ShowHeadRight(enemy_name + " HP " + hp + "/" + hp_max, false, true);
		// The copy is rebuilt only for a new enemy id, so repeated hits on one enemy just update
		// its HP.
		if (!headRightEnemy || headRightEnemyId != enemy_id)
		{
			if (headRightEnemy)
			{
				Destroy(headRightEnemy.gameObject);
			}
			// Instantiate runs Awake on the copy at once, before it is renamed and parented.
			GameObject g = Instantiate(Resources.Load("Prefabs/" + enemy_prefab) as GameObject);
			// The fixed name gives the path "HeadRight/HeadRightEnemy/Enemy".
			g.name = "Enemy";
			g.transform.parent = objHeadRightEnemy.transform;
			g.transform.localPosition = new Vector3(0, 0, 0);
			headRightEnemy = g.GetComponent<Enemy>();
			headRightEnemy.SetImitation();
			headRightEnemyId = enemy_id;
		}
		headRightEnemy.hp = hp;
		if (v_damage > 0)
		{
			headRightEnemy.SetDamage(v_damage);
		}
		if (v_critical > 0)
		{
			headRightEnemy.SetCritical(v_critical);
		}
	}

	void ShowHeadRight(string text, bool isItem, bool isEnemy)
	{
		objHeadRight.SetActive(true);
		textHeadRight.text = text;
		headRightItemRenderer.enabled = isItem;
		objHeadRightEnemy.SetActive(isEnemy);
	}

	// Showing does not reset this timer.
	public void SetTimerHeadRightHide(int n)
	{
		// Setting 0 stops the countdown and leaves the panel shown.
		timerHeadRightHide = n;
	}

	//---------------------------
	// フロア
	//---------------------------
	public void DelClearCnt(int n)
	{
		clear_cnt -= n;
	}

	// Once the floor's clear count has run out, the floor's chest appears.
	public void AddTreasureStr(string s)
	{
		if (clear_cnt <= 0)
		{
			// Once the count is spent, every call marks the slot and calls ShowTreasure again.
			is_treasure[floor - 1] = 1;
			FindObjectOfType<Treasure>().ShowTreasure();
		}
	}

	//---------------------------
	// 演出の終了
	//---------------------------
	public void EndWhiteFlash()
	{
		// Resumes play paused by Player.EnemyBuster for the level-up flash.
		isActive = true;
	}

	// The scene starts again from the save.
	public void EndAllBlackFadeIn()
	{
		// The load waits for the end of the step; the new MainMgr's Awake then reloads the prefs,
		// so changes since the last save, such as gold, are lost.
		Application.LoadLevel("Main");
	}
}
