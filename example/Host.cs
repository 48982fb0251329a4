// The example host: plays Unity's part for the game's scripts on the engine stand-in. It builds the
// scenes as the scene files would hold them, registers the prefabs, blank placeholder sprites and
// clips, starts a scene and plays the commands typed on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Host
{
	// The floor that the Main scene holds, with its chest (command "floor N").
	public static int floor = 1;
	/// <summary>
	/// Shared by every sprite made through Sprite; it is never destroyed, so Screen counts any
	/// enabled renderer holding it as showing a sprite.
	/// </summary>
	static readonly Sprite blank = new Sprite { name = "blank" };

	// prefab, name, enemy_id, hp, str, def, speed, luck, gold, exp
	static readonly (string, string, int, int, int, int, int, int, int, int)[] enemies =
	{
		("Enemy001", "SLIME", 1, 20, 20, 2, 5, 4, 50, 6),
		("Enemy002", "BAT", 2, 25, 25, 3, 5, 4, 50, 6),
		("Enemy011", "GOLEM", 11, 40, 30, 5, 5, 6, 200, 20),
	};

	/// <summary>
	/// Each line read until end of input runs as one command; an exception, such as one from a
	/// missing argument, is printed and reading goes on.
	/// </summary>
	public static void Main(string[] args)
	{
		Console.WriteLine(Start(args.Length > 0 ? args[0] : "Main"));
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try
			{
				Console.WriteLine(Command(line));
			}
			catch (Exception e)
			{
				Console.WriteLine("error: " + e);
			}
		}
	}

	public static string Start(string scene)
	{
		Engine.scenes["Main"] = BuildMain;
		Engine.scenes["Endingtrue"] = BuildEndingtrue;
		foreach (var e in enemies)
		{
			// Resources.Add takes the new object out of the engine's list again, so the prefab
			// gets no Awake, Start or step messages.
			Resources.Add("Prefabs/" + e.Item1, MakeEnemy(e.Item1, null, 0, 0).gameObject);
		}
		Resources.Add("Prefabs/Slash", new GameObject("Slash"));
		Levelup levelup = Make("Levelup", null, 0, 0).AddComponent<Levelup>();
		// Instantiate copies the Text as well, so each level-up clone shows on screen as
		// "Levelup(Clone): LEVEL UP".
		levelup.gameObject.AddComponent<Text>().text = "LEVEL UP";
		Resources.Add("Prefabs/Levelup", levelup.gameObject);
		foreach (string clip in new[] { "bgm_main", "bgm_ending", "se_attack", "se_attack_dead", "se_damage", "se_buy", "se_treasure_get" })
		{
			Resources.Add("Sounds/" + clip, new AudioClip { name = clip });
		}
		// Resources come first because MainMgr's Start, which runs inside LoadScene, loads its BGM
		// from them.
		Engine.LoadScene(scene);
		return Screen();
	}

	/// <summary>
	/// An unknown or empty verb returns the usage text without calling Screen, so the log waits for
	/// the next screen.
	/// </summary>
	public static string Command(string line)
	{
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = w.Length > 0 ? w[0] : "";
		// A hold runs the given steps between press and release, with no step after; a tap runs
		// one step after release, and that step also loads a scene queued by
		// Application.LoadLevel.
		if (verb == "tap" || verb == "hold")
		{
			// Find sees only active objects, so a button of a hidden menu answers "nothing at".
			GameObject g = GameObject.Find(w[1]);
			if (!g)
			{
				return "nothing at " + w[1];
			}
			Engine.SendMessage(g, "OnMouseDown");
			if (verb == "hold")
			{
				Steps(int.Parse(w[2]));
			}
			Engine.SendMessage(g, "OnMouseUp");
			if (verb == "tap")
			{
				Engine.Step();
			}
		}
		else if (verb == "step")
		{
			Steps(int.Parse(w[1]));
		}
		else if (verb == "open")
		{
			// The main screen's menu buttons, wired to MainMgr as Unity UI buttons are.
			MainMgr mainMgr = Object.FindObjectOfType<MainMgr>();
			if (w[1] == "shop")
			{
				mainMgr.ShowMShop();
			}
			else if (w[1] == "item")
			{
				mainMgr.ShowMItem();
			}
			else
			{
				mainMgr.ShowMExt();
			}
			// The menus were already hidden when the load's Start pass reached them, so their
			// behaviours start in this step, once SendMessage finds them active.
			Engine.Step();
		}
		else if (verb == "platform")
		{
			Application.platform = Enum.Parse<RuntimePlatform>(w[1]);
		}
		else if (verb == "scene")
		{
			// Loads at once rather than at the end of a step; an unregistered name leaves the
			// scene empty and logs that.
			Engine.LoadScene(w[1]);
		}
		else if (verb == "floor")
		{
			// BuildMain reads floor only while building, so the scene is rebuilt; saved prefs
			// survive the reload.
			floor = int.Parse(w[1]);
			Engine.LoadScene("Main");
		}
		else
		{
			return "commands: tap PATH | hold PATH STEPS | step N | open shop|item|ext | platform NAME | scene NAME | floor N";
		}
		return Screen();
	}

	static void Steps(int n)
	{
		for (int i = 0; i < n; i++)
		{
			Engine.Step();
		}
	}

	// What the engine was asked to do since the last command, then the texts and sprites on screen.
	public static string Screen()
	{
		// Cleared after copying, so each screen lists only what was asked since the previous one.
		List<string> lines = Engine.log.Select(s => "> " + s).ToList();
		Engine.log.Clear();
		foreach (Text t in Object.FindObjectsOfType<Text>())
		{
			// " | " keeps each Text on one line, as in "HP 100G | STR 200G".
			lines.Add(Engine.Path(t.gameObject) + ": " + t.text.Replace("\n", " | "));
		}
		// Only renderers within 100 of the origin vertically count, so objects parked at y 100 or
		// 999, such as White and the item cursor, stay off the list.
		IEnumerable<SpriteRenderer> shown = Object.FindObjectsOfType<SpriteRenderer>().Where(r => r.enabled && r.sprite && r.color.a > 0 && Math.Abs(r.transform.position.y) < 100);
		lines.Add("sprites: " + string.Join(" ", shown.Select(r => Engine.Path(r.gameObject))));
		return string.Join("\n", lines);
	}

	static GameObject Make(string name, GameObject parent, float x, float y)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	static GameObject Sprite(string name, GameObject parent, float x, float y)
	{
		GameObject g = Make(name, parent, x, y);
		g.AddComponent<SpriteRenderer>().sprite = blank;
		return g;
	}

	static Text Text(string name, GameObject parent)
	{
		return Make(name, parent, 0, 0).AddComponent<Text>();
	}

	static Enemy MakeEnemy(string prefab, GameObject parent, float x, float y)
	{
		Enemy e = Sprite(prefab, parent, x, y).AddComponent<Enemy>();
		(e.enemy_prefab, e.enemy_name, e.enemy_id, e.hp, e.str, e.def, e.speed, e.luck, e.gold, e.exp) = enemies.First(t => t.Item1 == prefab);
		return e;
	}

	static void BuildMain()
	{
		// MainMgr comes first: its Awake loads the save before the enemies' Awake reads it.
		MainMgr mainMgr = Make("MainMgr", null, 0, 0).AddComponent<MainMgr>();
		// MainMgr indexes its ten chest slots with floor - 1, so this should lie between 1 and 10.
		mainMgr.floor = floor;
		// The tests expect one kill to leave 1 and the second kill to bring out the chest.
		mainMgr.clear_cnt = 2;
		for (int i = 0; i < mainMgr.item_names.Length; i++)
		{
			mainMgr.item_names[i] = "ITEM" + (i + 1);
		}
		Sprite("Player", null, 0, -3).AddComponent<Player>();
		Text("TextPlayerParams", null);
		Make("MainCamera", null, 0, 0).AddComponent<MainCamera>();
		Sprite("White", null, 0, 100).AddComponent<White>();
		Sprite("AllBlack", null, 0, 0).AddComponent<AllBlack>();

		GameObject stageA = Make("StageA", Make("Stage", null, 0, 0), 0, 0);
		MakeEnemy("Enemy001", stageA, -2, 1);
		MakeEnemy("Enemy002", stageA, 2, 1);
		MakeEnemy("Enemy011", stageA, 0, 2);

		// Floor 1's chest holds STR +3, floor 2's item 29 (rapid attack), the others item 51.
		Treasure treasure = Sprite("Treasure", null, 2, -3).AddComponent<Treasure>();
		treasure.SprTreasureClose = blank;
		treasure.SprTreasureOpen = blank;
		if (floor == 1)
		{
			treasure.str = 3;
		}
		else
		{
			treasure.item_id = floor == 2 ? 29 : 51;
		}

		GameObject headRight = Make("HeadRight", null, 3, 4);
		Text("Text", headRight);
		GameObject itemDisp = Make("ItemDisp", headRight, 0, 0);
		itemDisp.AddComponent<SpriteRenderer>();
		HeadRightItemDisp disp = itemDisp.AddComponent<HeadRightItemDisp>();
		for (int i = 1; i <= mainMgr.is_item.Length; i++)
		{
			// Fills SprItem1 to SprItem60 by name; a missing field makes GetField return null and
			// SetValue throw.
			typeof(HeadRightItemDisp).GetField("SprItem" + i).SetValue(disp, new Sprite { name = "item" + i });
		}
		Make("HeadRightEnemy", headRight, -1, 0);
		Sprite("HPKaihuku", null, -2, -3).AddComponent<HPKaihuku>();

		GameObject mShop = Sprite("MShop", null, 0, 0);
		mShop.AddComponent<MShop>();
		foreach (string kind in new[] { "hp", "str", "def", "speed", "luck" })
		{
			// kind stays lower case while the button's name is upper case: "str" makes
			// "MShop/BuySTR".
			Sprite("Buy" + kind.ToUpper(), mShop, 1, 0).AddComponent<BtnMShopBuy>().kind = kind;
		}
		Sprite("Back", mShop, 0, -3).AddComponent<BtnMShopBack>();
		Text("TextPrice", mShop);

		GameObject mItem = Sprite("MItem", null, 0, 0);
		mItem.AddComponent<MItem>();
		for (int i = 1; i <= mainMgr.is_item.Length; i++)
		{
			// Ten to a row, 0.5 apart: item 29 has index 28, column 8 and row 2, so x = 8 × 0.5 -
			// 2.25 = 1.75 and y = 2 - 2 × 0.5 = 1.
			Sprite("Item" + i, mItem, (i - 1) % 10 * 0.5f - 2.25f, 2 - (i - 1) / 10 * 0.5f).AddComponent<MItemItem>().item_id = i;
		}
		// Parked at y 999, off Screen's list, until MItemSelect moves it.
		Sprite("Cursor", mItem, 0, 999);
		Text("Text", mItem);
		Sprite("Back", mItem, 0, -3).AddComponent<BtnMItemBack>();

		GameObject mExt = Sprite("MExt", null, 0, 0);
		mExt.AddComponent<MExt>();
		Sprite("Website", mExt, 0, 1).AddComponent<BtnMExtWebsite>();
		Sprite("Othergame", mExt, 0, 0).AddComponent<BtnMExtOthergame>();
		Sprite("Back", mExt, 0, -3).AddComponent<BtnMExtBack>();
	}

	static void BuildEndingtrue()
	{
		Text("CPEndingtrueText", Make("Panel", Make("Canvas", null, 0, 0), 0, 0)).text = "STAFF";
		Sprite("EndingtruePlayer", null, 0, 0);
		Sprite("EndingtrueBgWhite", null, 0, 0).AddComponent<EndingtrueBgWhite>();
		Sprite("EndingtrueFrontBlack", null, 0, 0).AddComponent<EndingtrueFrontBlack>();
		Make("EndingtrueMgr", null, 0, 0).AddComponent<EndingtrueMgr>();
	}
}
