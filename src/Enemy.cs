/*
 * A tappable enemy. Each call to Attack rolls speed to decide whether the player hits the enemy or
 * the enemy hits the player, applies the damage and updates MainMgr's head-right display. A tap
 * attacks once, and holding the tap repeats the attack at a rate set by owned items. Awake boosts
 * certain enemies while a matching flag in MainMgr.is_item is 0. Death runs ExecDead, either from
 * Attack or from Update seeing hp at 0 or below, and FixedUpdate then blinks the sprite before
 * destroying the object.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
	// メンバ変数
	public int hp = 5;
	/// <summary>
	/// Copied from hp in Start, after any boost from Awake. It is the full bar sent to the display
	/// and the floor for damage in Attack.
	/// </summary>
	int hp_max = 5;
	public int str = 1;
	public int def = 1;
	public int speed = 1;
	public int gold = 1;
	public int exp = 1;
	public int luck = 1;
	public int clear_cnt = 1;
	public string treasure_str = "A";
	public string enemy_name = "ENEMY NAME";
	public int enemy_id = 1;
	public string enemy_prefab = "Enemy001";
	public bool isClick = true;
	
	// イメージ用
	bool isDead;
	/// <summary>
	/// Remaining shake steps for a normal hit and for a critical hit. FixedUpdate counts each down
	/// and returns the enemy to position_org when it reaches zero.
	/// </summary>
	int isDamage;
	int isCritical;
	Vector3 position_org;
	int timer;
	/// <summary>
	/// 0 while not held. OnMouseDown sets it to 1, FixedUpdate counts it up to time repeated
	/// attacks, and OnMouseUp clears it.
	/// </summary>
	int attackTimer;
    Renderer _renderer;
    MainMgr mainMgr;
    Player player;

	//---------------------------
	// アウェイク
	//---------------------------
	void Awake()
	{
		// キャッシュ
		mainMgr = FindObjectOfType<MainMgr>();
		player = FindObjectOfType<Player>();
        _renderer = GetComponent<Renderer>();

		// For Enemy011 to Enemy017 the flags checked are indexes 50 to 56. Without the item, str
		// becomes the player's def plus 90% of max HP. For example, def 10 and hp_max 100 give str
		// 100, and each enemy hit does 100 + 10 - 10 - 1 = 99.
		if (enemy_prefab == "Enemy011")
		{
			if (mainMgr.is_item[50] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy012")
		{
			if (mainMgr.is_item[51] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy013")
		{
			if (mainMgr.is_item[52] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy014")
		{
			if (mainMgr.is_item[53] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy015")
		{
			if (mainMgr.is_item[54] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy016")
		{
			if (mainMgr.is_item[55] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy017")
		{
			if (mainMgr.is_item[56] == 0)
			{
				str = player.def + (int)(player.hp_max * 0.9f);
			}
		}
		else if (enemy_prefab == "Enemy044")
		{
			// For Enemy044 to Enemy047 (indexes 46 to 49), the huge speed makes player hits rare.
			// The huge def drives the player's damage below -hp_max, which Attack turns into 0,
			// unless the player's str is about 9.09 million or more.
			if (mainMgr.is_item[46] == 0)
			{
				speed = 999999;
				def = 9999999;
				hp = 999999;
			}
		}
		else if (enemy_prefab == "Enemy045")
		{
			if (mainMgr.is_item[47] == 0)
			{
				speed = 999999;
				def = 9999999;
				hp = 999999;
			}
		}
		else if (enemy_prefab == "Enemy046")
		{
			if (mainMgr.is_item[48] == 0)
			{
				speed = 999999;
				def = 9999999;
				hp = 999999;
			}
		}
		else if (enemy_prefab == "Enemy047")
		{
			if (mainMgr.is_item[49] == 0)
			{
				speed = 999999;
				def = 9999999;
				hp = 999999;
			}
		}
		else if (enemy_prefab == "Enemy060")
		{
			// Enemy060 stays boosted unless all three items 58, 59 and 60 (is_item[57] to [59]) are
			// owned.
			if (mainMgr.is_item[57] == 0 || mainMgr.is_item[58] == 0 || mainMgr.is_item[59] == 0)
			{
				speed = 999999999;
				str = 999999999;
				def = 999999999;
				hp = 999999;
			}
		}
	}
	
	// Use this for initialization
	void Start()
	{
		position_org = transform.position;
		hp_max = hp;
		timer = 0;
		attackTimer = 0;
	}

	//---------------------------
	// アップデート
	//---------------------------
	void Update()
	{
		// Catches hp brought to 0 or below outside Attack. isDead keeps ExecDead from running
		// twice.
		if (isDead == false && hp <= 0)
		{
			ExecDead();
		}
	}


	//---------------------------
	// フィックス アップデート
	//---------------------------
	void FixedUpdate()
	{
		if (isDead == true)
		{
			// ExecDead reset timer to 0, so the first dead step undoes any shake. The renderer
			// then toggles every 3 steps, and the object is destroyed once timer passes 26.
			if (timer == 0)
			{
				transform.position = position_org;
			}
			
			if (timer % 3 == 0)
			{
				_renderer.enabled = !_renderer.enabled;
			}

			if (timer > 26)
			{
				
				// For these enemies the main tune resumes unless it is already playing, matching
				// ExecDead, which stops the music for the same list.
				if (enemy_prefab == "Enemy011" || enemy_prefab == "Enemy012" || enemy_prefab == "Enemy013" || enemy_prefab == "Enemy014" || enemy_prefab == "Enemy015" || enemy_prefab == "Enemy016" || enemy_prefab == "Enemy017" || enemy_prefab == "Enemy060")
				{
					//仲間にすると
					
					if (mainMgr.bgmKind != "main")
					{
						mainMgr.bgmKind = "main";
						Sound.PlayBgm("bgm_main", true);
					}
				}
				Destroy(gameObject);
			}
		}
		else
		{
			// 連続攻撃
			if (attackTimer > 0)
			{
				attackTimer++;
				// Holding the tap repeats Attack every modTimer steps; the highest owned item among 29
				// to 24 (is_item[28] to [23]) sets the rate, and with none of them the default never
				// comes due.
				int modTimer = 99999999;
				if (mainMgr.is_item[28] == 1)
				{
					modTimer = 6;
				}
				else if (mainMgr.is_item[27] == 1)
				{
					modTimer = 8;
				}
				else if (mainMgr.is_item[26] == 1)
				{
					modTimer = 10;
				}
				else if (mainMgr.is_item[25] == 1)
				{
					modTimer = 12;
				}
				else if (mainMgr.is_item[24] == 1)
				{
					modTimer = 15;
				}
				else if (mainMgr.is_item[23] == 1)
				{
					modTimer = 20;
				}
				// attackTimer is already 2 on the first check. With modTimer 6 the repeats come at
				// 6, 12, 18 and so on while the tap is held.
				if ((attackTimer % modTimer) == 0)
				{
					Attack();
				}
			}
			
			// ダメージ
			if (isDamage > 0 || isCritical > 0)
			{
				// If both shakes are running, the critical offset of 0.15 wins because it is
				// assigned last. Each step moves the enemy in one random direction from
				// position_org.
				float vibrat = 0;
				if (isDamage > 0)
				{
					isDamage--;
					if (isDamage <= 0)
					{
						transform.position = position_org;
					}
					else
					{
						vibrat = 0.08f;
					}
				}
				if (isCritical > 0)
				{
					isCritical--;
					if (isCritical <= 0)
					{
						transform.position = position_org;
					}
					else
					{
						vibrat = 0.15f;
					}
				}
				if (vibrat > 0)
				{
					Vector3 position;
					position.x = position_org.x;
					position.y = position_org.y;
					position.z = 0;
					int mode = (int)(Random.value * 4);
					if (mode == 0)
					{
						position.y = position_org.y - vibrat;
					}
					if (mode == 1)
					{
						position.x = position_org.x - vibrat;
					}
					if (mode == 2)
					{
						position.x = position_org.x + vibrat;
					}
					if (mode == 3)
					{
						position.y = position_org.y + vibrat;
					}
					transform.position = position;
				}
			}
		}

		timer++;
	}

	// ダメージをセットする
	public void SetDamage(int v)
	{
		isDamage = v;
	}

	// クリティカルをセットする
	public void SetCritical(int v)
	{
		isCritical = v;
	}

	// クリック
	void OnMouseDown()
	{
		Attack();
		// Attack has already run once for the press; the value 1 starts the hold counter in
		// FixedUpdate.
		attackTimer = 1;
	}

	// クリック
	void OnMouseUp()
	{
		attackTimer = 0;
	}
	
	void Attack()
	{
		// Does nothing for copies made by SetImitation, for a dead enemy, for a dead player, or
		// while MainMgr is inactive.
		if(isClick == true && isDead == false && player.isDead == false && mainMgr.isActive == true)
		{
			int probability;
			int damage;

			int full = player.speed + speed;
			// The roll runs below player.speed + speed, and the player strikes when it is at most
			// player.speed. For example, speeds 2 and 2 give rolls 0 to 3, of which 0 to 2 are
			// player hits.
			probability = (int)(Random.value * full);
			if (probability <= player.speed)
			{
				// 攻撃
				damage = player.str + (int)(player.str * 0.1f) - def - (int)(def * 0.1f);
				
				// クリティカル判定
				probability = (int)(Random.value * player.luck) + 1;
				if (probability >= luck)
				{
					damage = damage * 2;
				}
				// A hit of 0 or less still deals 1, unless it is below minus the enemy's max HP,
				// where it deals 0. With hp_max 50, -30 becomes 1 and -60 becomes 0.
				if (damage <= 0)
				{
					if (damage >= -hp_max)
					{
						damage = 1;
					}
					else
					{
						damage = 0;
					}
				}
				
				// 攻撃エフェクトのプレファブをロード
				if (damage > 0)
				{
					var loads = Resources.Load("Prefabs/Slash") as GameObject;
					if (loads)
					{
						GameObject instances = Instantiate(loads);
						instances.transform.position = transform.position;
					}
				}

				hp = hp - damage;
				if (hp <= 0)
				{
					ExecDead();
					// Rewards are paid only on the killing hit, since ExecDead sets isDead and
					// blocks any later Attack. The display shows hp 0 with no shake.
					player.EnemyBuster(exp, gold);
					Sound.PlaySe("se_attack_dead", 2);
					mainMgr.ShowHeadRightEnemy(enemy_id, enemy_prefab, enemy_name, hp, hp_max, 0, 0);
				}
				else
				{
					int v_damage = 0;
					int v_critical = 0;
					
					// 振動値の設定
					if (damage > 0)
					{
						// probability still holds the critical roll, so the shake matches the hit:
						// 7 strong steps when the damage was doubled, 3 mild steps otherwise.
						if (probability >= luck)
						{
							SetCritical(7);
							v_critical = 7;
						}
						else
						{
							SetDamage(3);
							v_damage = 3;
						}
					}
					else
					{
					}

					Sound.PlaySe("se_attack", 1);
					mainMgr.ShowHeadRightEnemy(enemy_id, enemy_prefab, enemy_name, hp, hp_max, v_damage, v_critical);
				}
			}
			else
			{
				// 攻撃
				damage = str + (int)(str * 0.1f) - player.def - (int)(player.def * 0.1f);
				
				// The same floor applies to the enemy's hits, measured against the player's max
				// HP.
				if (damage <= 0)
				{
					if (damage >= -player.hp_max)
					{
						damage = 1;
					}
					else
					{
						damage = 0;
					}
				}
				
				// 攻撃エフェクトのプレファブをロード
				if (damage > 0)
				{
					player.SetDamage(3);

					var loads = Resources.Load("Prefabs/Slash") as GameObject;
					if (loads)
					{
						GameObject instances = Instantiate(loads);
						instances.transform.position = player.transform.position;
					}
				}

				player.hp = player.hp - damage;
				if (player.hp <= 0)
				{
					player.ExecDead();
				}
				else
				{
					Sound.PlaySe("se_damage", 6);
				}
				
				// リアルタイム表示用の素材
				player.RefreshTextParams();
				
				mainMgr.ShowHeadRightEnemy(enemy_id, enemy_prefab, enemy_name, hp, hp_max, 0, 0);
			}

			// A dead enemy also kills any Enemy on the scene object at HeadRightEnemy/Enemy.
			if (hp <= 0)
			{
				GameObject objHeadRightEnemy = GameObject.Find("HeadRightEnemy/Enemy");
				if (objHeadRightEnemy)
				{
					Enemy enemy = objHeadRightEnemy.GetComponent<Enemy>();
					enemy.ExecDead();
				}
			}
		}
		else
		{
		}
	}

	/// <summary>
	/// Makes this enemy a copy that ignores taps. Its ExecDead neither lowers the clear count nor
	/// hands over treasure.
	/// </summary>
	public void SetImitation()
	{
		isClick = false;
		clear_cnt = 0;
		treasure_str = string.Empty;
	}

	/// <summary>
	/// Zeroes timer and both shakes so FixedUpdate starts the death blink. It then reports the
	/// clear count and treasure to MainMgr and sets the head display to hide with a value of 30.
	/// </summary>
	public void ExecDead()
	{
		hp = 0;
		timer = 0;
		isDead = true;
		isDamage = 0;
		isCritical = 0;
		// 進化の洞窟は、属性を残すと復活し無限にお金がもらえるため、ここでフラグ設定はしない。
		if(clear_cnt > 0)
		{
			mainMgr.DelClearCnt(clear_cnt);
		}
		if(treasure_str != string.Empty)
		{
			mainMgr.AddTreasureStr(treasure_str);
		}
		mainMgr.SetTimerHeadRightHide(30);

		if (enemy_prefab == "Enemy011" || enemy_prefab == "Enemy012" || enemy_prefab == "Enemy013" || enemy_prefab == "Enemy014" || enemy_prefab == "Enemy015" || enemy_prefab == "Enemy016" || enemy_prefab == "Enemy017" || enemy_prefab == "Enemy060")
		{
			if (mainMgr.bgmKind != "main")
			{
				Sound.StopBgm();
			}
		}
	}
}
