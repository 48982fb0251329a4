/*
 * xUnit tests that play the game through Host.Command as a player would and check stats, saved
 * prefs and the text that Host.Screen returns. The constructor wipes PlayerPrefs, seeds Random,
 * resets the platform and floor and starts Main, so every test begins from the host's defaults.
 * After any scene load, the cached MainMgr and Player belong to the old scene, so tests call Find
 * again. Weak makes hits and kills predictable.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test a job of the game, then the rules they rest on, all through the example host's
// scenes and commands. One class: the engine's state is shared, so the tests run one at a time.
public class JobTests
{
	MainMgr mainMgr;
	Player player;

	public JobTests()
	{
		// Without this, a save from an earlier test would be loaded by MainMgr's Awake.
		PlayerPrefs.DeleteAll();
		Random.InitState(1);
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.floor = 1;
		Host.Start("Main");
		Find();
	}

	void Find()
	{
		mainMgr = Object.FindObjectOfType<MainMgr>();
		player = Object.FindObjectOfType<Player>();
	}

	static string Play(params string[] commands)
	{
		// Joins every command's screen, so an assertion may match any of them.
		return string.Join("\n", commands.Select(Host.Command));
	}

	static Enemy Enemy(string name)
	{
		// Null once the enemy is gone, since Find sees only live, active objects.
		GameObject g = GameObject.Find("Stage/StageA/" + name);
		return g ? g.GetComponent<Enemy>() : null;
	}

	// Player hits always land (and the enemy never hits back) with a speed far above the enemy's.
	Enemy Weak(string name, int hp)
	{
		player.speed = 1000000;
		Enemy e = Enemy(name);
		e.hp = hp;
		// By the comment in Fight_DamageFloorAndCritical, a hit doubles when the roll reaches the
		// enemy's luck, so 1000 keeps hits at their base value.
		e.luck = 1000;
		return e;
	}

	[Fact]
	public void Fight_PlayerHitKillsAndPays_EnemyHitHurtsPlayer()
	{
		Enemy slime = Weak("Enemy001", 20);
		string hit = Play("tap Stage/StageA/Enemy001");
		// Base hit on the slime: 10 + 1 - 2 - 2/10 = 9, so 20 falls to 11.
		Assert.Equal(11, slime.hp);
		Assert.Contains("play se_attack on Se1", hit);
		Assert.Contains("HeadRight/Text: SLIME HP 11/20", hit);
		Assert.Contains("HeadRight/HeadRightEnemy/Enemy", hit);

		string kill = Play("tap Stage/StageA/Enemy001", "tap Stage/StageA/Enemy001");
		Assert.Contains("play se_attack_dead on Se2", kill);
		// Two more hits of 9 kill it: the table pays 50 gold and 6 exp, and clear_cnt drops from 2
		// to 1.
		Assert.Equal((50, 6, 1), (player.gold, player.exp, mainMgr.clear_cnt));
		Play("step 30");
		Assert.Null(Enemy("Enemy001"));
		Assert.Null(GameObject.Find("HeadRightEnemy/Enemy"));

		player.speed = 0;
		Enemy("Enemy002").speed = 1000000;
		string hurt = Play("tap Stage/StageA/Enemy002");
		Assert.Equal(200 - 16, player.hp);
		Assert.Contains("play se_damage on Se6", hurt);
		Assert.Contains("HP 184/200", hurt);
	}

	[Fact]
	public void Fight_DamageFloorAndCritical()
	{
		// Player's hit: 10 + 1 - def - def/10, doubled when the roll reaches the enemy's luck.
		Enemy slime = Weak("Enemy001", 1000);
		slime.def = 15;
		Play("tap Stage/StageA/Enemy001");
		// With def 15 the sum is 10 + 1 - 15 - 1 = -5, yet one point is still taken.
		Assert.Equal(999, slime.hp);
		slime.def = 100;
		Play("tap Stage/StageA/Enemy001");
		Assert.Equal(999, slime.hp);
		slime.def = 2;
		slime.luck = 1;
		Play("tap Stage/StageA/Enemy001");
		// A critical doubles the base 9 to 18.
		Assert.Equal(999 - 18, slime.hp);

		// Enemy's hit on the player: the same floor against the player's hp_max.
		player.speed = 0;
		Enemy bat = Enemy("Enemy002");
		bat.speed = 1000000;
		bat.str = 0;
		Play("tap Stage/StageA/Enemy002");
		Assert.Equal(199, player.hp);
		player.def = 1000;
		Play("tap Stage/StageA/Enemy002");
		Assert.Equal(199, player.hp);
	}

	[Fact]
	public void RapidAttack_HoldRepeatsAtTheBestItemsRate()
	{
		Enemy slime = Weak("Enemy001", 1000);
		Play("hold Stage/StageA/Enemy001 12");
		Assert.Equal(1000 - 9, slime.hp);
		// Indices are item ids minus one: items 24 and 29.
		mainMgr.is_item[23] = 1;
		mainMgr.is_item[28] = 1;
		Play("hold Stage/StageA/Enemy001 12", "step 12");
		// The first hold lands one 9-point hit; with the items, the same hold plus 12 steps lands
		// three, 27.
		Assert.Equal(1000 - 9 - 27, slime.hp);
	}

	[Fact]
	public void BossGuards_ItemLiftsTheBoostAndBossBgmReturnsToMain()
	{
		// The boss's str is the player's def plus 90% of hp_max: 10 + 180 = 190 from the defaults.
		Assert.Equal(player.def + (int)(player.hp_max * 0.9f), Enemy("Enemy011").str);

		Play("floor 3");
		Find();
		// Marks floor 3's chest as present, so the tap takes it.
		mainMgr.is_treasure[2] = 1;
		string get = Play("tap Treasure");
		Assert.Contains("HeadRight/Text: GET ITEM51", get);
		Assert.Contains("HeadRight/ItemDisp", get);
		Assert.Equal(100, Enemy("Enemy011").str);
		Play("scene Main");
		Find();
		Assert.Equal(1, mainMgr.is_item[50]);
		Assert.Equal(30, Enemy("Enemy011").str);

		mainMgr.bgmKind = "boss";
		Weak("Enemy011", 1);
		Assert.Contains("stop Bgm", Play("tap Stage/StageA/Enemy011"));
		Assert.Contains("play bgm_main on Bgm", Play("step 30"));
		Assert.Equal("main", mainMgr.bgmKind);
	}

	[Fact]
	public void LevelUp_FlashPausesPlay()
	{
		Weak("Enemy001", 1).exp = 10;
		player.hp = 50;
		string up = Play("tap Stage/StageA/Enemy001");
		// The kill's 10 exp reaches level 2 (10 ≥ 1 × 10), and the level-up refills hp from 50.
		Assert.Equal((2, 200), (player.level, player.hp));
		Assert.Contains("Levelup(Clone): LEVEL UP", up);
		Assert.False(mainMgr.isActive);
		Enemy bat = Weak("Enemy002", 25);
		Play("tap Stage/StageA/Enemy002");
		Assert.Equal(25, bat.hp);
		Play("step 20");
		Assert.True(mainMgr.isActive);
		Assert.DoesNotContain("LEVEL UP", Play("step 400"));
	}

	[Fact]
	public void PlayerDeath_RestartsFromTheSave()
	{
		player.gold = 77;
		// Only this gold of 77 is saved; the 500 set after it is lost on restart.
		mainMgr.SavePlayerPrefs();
		player.gold = 500;
		player.hp = 1;
		Enemy("Enemy002").speed = 1000000;
		Play("tap Stage/StageA/Enemy002");
		Assert.True(player.isDead);
		Enemy slime = Weak("Enemy001", 20);
		Play("tap Stage/StageA/Enemy001");
		Assert.Equal(20, slime.hp);
		// At 0.008 a step, a fade from 0 needs about 125 steps, so 130 leaves room for the queued
		// load.
		Assert.Contains("load scene Main", Play("step 130"));
		Find();
		Assert.Equal((77, 200, false), (player.gold, player.hp, player.isDead));
	}

	[Fact]
	public void Treasure_FirstPositiveFieldOnce_SavedAndPanelHides()
	{
		Treasure treasure = Object.FindObjectOfType<Treasure>();
		treasure.luck = 2;
		// The chest waits at y 999 until the floor's clear count runs out.
		Assert.Equal(999, treasure.transform.position.y);
		Weak("Enemy001", 1);
		Play("tap Stage/StageA/Enemy001");
		Assert.Equal(999, treasure.transform.position.y);
		Weak("Enemy002", 1);
		Play("tap Stage/StageA/Enemy002");
		Assert.NotEqual(999, treasure.transform.position.y);

		// The two kills level the player up: the flash ends first.
		string open = Play("step 20", "tap Treasure", "tap Treasure");
		Assert.Contains("HeadRight/Text: STR +3", open);
		Assert.Single(open.Split('\n'), l => l.Contains("se_treasure_get"));
		// Only str is raised, 10 + 3, while luck stays at 5.
		Assert.Equal((13, 5), (player.str, player.luck));
		Assert.DoesNotContain("HeadRight/Text", Play("step 30"));

		Play("scene Main");
		Find();
		Assert.Equal((13, 1), (player.str, mainMgr.is_treasure_get[0]));
	}

	[Fact]
	public void HPKaihuku_RefillsHp()
	{
		player.hp = 5;
		Play("tap HPKaihuku");
		Assert.Equal(200, player.hp);
	}

	[Fact]
	public void Shop_BuysHidesUnaffordableAndGoesBack()
	{
		player.gold = 250;
		string shop = Play("open shop", "tap MShop/BuySTR");
		Assert.Contains("MShop/TextPrice: HP 100G | STR 200G", shop);
		Assert.Contains("play se_buy on Se3", shop);
		// One purchase at 100 leaves 150 gold and raises the price to 200, which 150 can no longer
		// pay.
		Assert.Equal((11, 150, 200), (player.str, player.gold, player.str_price));
		// The last line lists the sprites, and the unaffordable button is no longer among them.
		Assert.DoesNotContain("MShop/BuySTR", Play("tap MShop/BuySTR").Split('\n').Last());
		Assert.Equal((11, 150), (player.str, player.gold));
		Assert.False(mainMgr.isActive);

		Play("tap MShop/Back");
		Assert.Null(GameObject.Find("MShop"));
		Enemy slime = Weak("Enemy001", 20);
		Play("tap Stage/StageA/Enemy001");
		// The bought point raises the hit to 11 + 1 - 2 = 10.
		Assert.Equal(20 - 10, slime.hp);
	}

	[Fact]
	public void Shop_CapsAtMax()
	{
		player.gold = 100000;
		player.hp_max = mainMgr.max - 2;
		player.hp = mainMgr.max - 2;
		player.hp_price = mainMgr.max - 49;
		player.str = mainMgr.max - 1;
		Play("open shop", "tap MShop/BuyHP", "tap MShop/BuySTR", "tap MShop/BuySTR");
		Assert.Equal((mainMgr.max, mainMgr.max, mainMgr.max), (player.hp_max, player.hp, player.hp_price));
		// hp_max 9997 and price 9950 both cap at 9999; str 9998 costs 100 to reach 9999, and the
		// third buy takes no gold.
		Assert.Equal((mainMgr.max, 100000 - (mainMgr.max - 49) - 100), (player.str, player.gold));
	}

	[Fact]
	public void ItemMenu_SelectsOwnedOnly()
	{
		mainMgr.is_item[28] = 1;
		string menu = Play("open item");
		Assert.Contains("MItem/Item29", menu);
		// The trailing space keeps Item10 to Item19 from matching.
		Assert.DoesNotContain("MItem/Item1 ", menu);
		Assert.Contains("MItem/Text: ITEM29", Play("tap MItem/Item29"));
		Assert.Equal(GameObject.Find("MItem/Item29").transform.position.x, GameObject.Find("MItem/Cursor").transform.position.x);
		Assert.Contains("MItem/Text: ITEM29", Play("tap MItem/Item1"));
		Play("tap MItem/Back");
		Assert.Null(GameObject.Find("MItem"));
		Assert.True(mainMgr.isActive);
	}

	[Fact]
	public void ExtMenu_OpensUrlsByPlatform()
	{
		Assert.Contains("open URL http://www.example-studio.example/", Play("open ext", "tap MExt/Website"));
		Assert.DoesNotContain("open URL", Play("tap MExt/Othergame"));
		Assert.Contains("open URL https://play.google.com/", Play("platform Android", "tap MExt/Othergame"));
		Assert.Contains("open URL https://itunes.apple.com/", Play("platform IPhonePlayer", "tap MExt/Othergame"));
		Play("tap MExt/Back");
		Assert.Null(GameObject.Find("MExt"));
	}

	[Fact]
	public void Ending_ReachesTitleWithBgmStopped()
	{
		Assert.Contains("play bgm_ending on Bgm", Host.Start("Endingtrue"));
		GameObject endingPlayer = GameObject.Find("EndingtruePlayer");
		string end = Play("step 1600");
		Assert.True(endingPlayer.transform.localScale.x > 7);
		Assert.Contains("stop Bgm\n> load scene Title", end);
	}

	[Fact]
	public void Sound_MainBgmFromTheStartOnOneSource()
	{
		Assert.Contains("play bgm_main on Bgm", Play("scene Main"));
		// The Bgm source is kept across loads, so reloading Main reuses it rather than adding a
		// second one.
		AudioSource bgm = Object.FindObjectsOfType<AudioSource>().Single(s => s.gameObject.name == "Bgm");
		Assert.True(bgm.isPlaying && bgm.loop);
		Assert.Equal("bgm_main", bgm.clip.name);
	}
}
