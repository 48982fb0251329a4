/*
 * Keeps the player's stats, shop prices, level and death flag. Start finds MainMgr, White,
 * AllBlack and the stats text and notes the starting position. EnemyBuster adds exp and gold and,
 * on a level-up, refills HP, spawns the Levelup prefab and pauses play for the white flash;
 * ExecDead pauses play and starts the black fade; SetDamage arms a shake that FixedUpdate plays
 * out.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The player's stats as the Inspector sets them; MainMgr.Awake replaces them with the saved ones.
/// Each level needs exp to reach level × 10.
/// </summary>
public class Player : MonoBehaviour
{
	public int hp = 200;
	public int hp_max = 200;
	public int str = 10;
	public int def = 10;
	public int speed = 5;
	public int luck = 5;
	public int gold = 0;
	public int level = 1;
	public int exp = 0;
	public int hp_price = 100;
	public int str_price = 100;
	public int def_price = 100;
	public int speed_price = 100;
	public int luck_price = 100;
	public bool isDead;

	int isDamage;
	Vector3 position_org;
	MainMgr mainMgr;
	White white;
	AllBlack allBlack;
	Text textParams;

	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		mainMgr = FindObjectOfType<MainMgr>();
		white = FindObjectOfType<White>();
		allBlack = FindObjectOfType<AllBlack>();
		textParams = GameObject.Find("TextPlayerParams").GetComponent<Text>();
		position_org = transform.position;
		RefreshTextParams();
	}

	//---------------------------
	// fixedupdate メソッド
	//---------------------------
	void FixedUpdate()
	{
		// ダメージ振動
		if (isDamage > 0)
		{
			isDamage--;
			Vector3 position = position_org;
			// Jitters up to 0.08 each way while steps remain; the last step puts the player back
			// exactly on the starting spot.
			if (isDamage > 0)
			{
				position.x += Random.value * 0.16f - 0.08f;
				position.y += Random.value * 0.16f - 0.08f;
			}
			transform.position = position;
		}
	}

	// ダメージをセットする
	public void SetDamage(int v)
	{
		isDamage = v;
	}

	//---------------------------
	// 敵を倒した
	//---------------------------
	public void EnemyBuster(int exp, int gold)
	{
		this.exp += exp;
		this.gold += gold;

		bool isLevelup = false;
		// Several levels can come at once: at level 1 with 25 exp, 25 ≥ 10 gives level 2, 25 ≥ 20
		// gives 3, and 25 < 30 stops.
		while (this.exp >= level * 10)
		{
			level++;
			isLevelup = true;
		}
		if (isLevelup)
		{
			hp = hp_max;

			var loads = Resources.Load("Prefabs/Levelup") as GameObject;
			if (loads)
			{
				GameObject instances = Instantiate(loads);
				instances.transform.position = transform.position;
			}

			// フラッシュが終わるまで停止 (MainMgr.EndWhiteFlash)
			mainMgr.isActive = false;
			white.SetFlash(2);
		}
		RefreshTextParams();
	}

	//---------------------------
	// 死亡
	//---------------------------
	public void ExecDead()
	{
		isDead = true;
		mainMgr.isActive = false;
		allBlack.FadeIn();
	}

	public void RefreshTextParams()
	{
		textParams.text = "LV " + level + "  HP " + hp + "/" + hp_max + "\nSTR " + str + "  DEF " + def + "  SPEED " + speed + "  LUCK " + luck + "\nGOLD " + gold;
	}
}
