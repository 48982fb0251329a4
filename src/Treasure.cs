/*
 * Shows a per-floor treasure chest and, when clicked, gives the player one reward. MainMgr holds
 * two flags per floor, indexed by floor minus one: is_treasure marks a chest as present and
 * is_treasure_get marks it as taken. SpriteChange reads these flags to choose the open or closed
 * sprite, or to move the chest out of view. It runs on Start, after a pickup, and whenever
 * ShowTreasure is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Treasure : MonoBehaviour
{
    public Sprite SprTreasureClose;// 閉じている時
    public Sprite SprTreasureOpen;// 開けた時

    SpriteRenderer _spriteRenderer;

    public int hp_max;
    public int str;
    public int def;
    public int speed;
    public int luck;
    public int item_id;

    int timer;
    Renderer _renderer;
    private MainMgr mainMgr;
    private Player player;
    private HeadRightItemDisp headRightItemDisp;

    /// <summary>
    /// Saved in Start so that a chest moved out of view can return to its placed position when
    /// SpriteChange shows it again.
    /// </summary>
    Vector3 position_org;

    // Use this for initialization
    void Start()
    {
        mainMgr = FindObjectOfType<MainMgr>();
        player = FindObjectOfType<Player>();
        _renderer = GetComponent<Renderer>();
        _spriteRenderer = GetComponent<SpriteRenderer>();

        position_org = transform.position;

        SpriteChange();
    }

    void SpriteChange()
    {
        if (mainMgr.is_treasure_get[mainMgr.floor - 1] == 1)
        {
            // 開けられた時のイメージにする
            _spriteRenderer.sprite = SprTreasureOpen;

            transform.position = position_org;
        }
        else
        if (mainMgr.is_treasure[mainMgr.floor - 1] == 1)
        {
            // 開けられていない時のイメージにする
            _spriteRenderer.sprite = SprTreasureClose;

            transform.position = position_org;
        }
        else
        {
            // Neither flag is set for this floor, so the chest is moved to y 999, out of view,
            // while its object stays active.
            transform.position = new Vector3(0, 999, 0);
        }
    }

    // Update is called once per frame
    void Update ()
    {
    }

    void OnMouseDown()
    {
        if (player.isDead == false && mainMgr.isActive == true)
        {
            // すでに取った時は無視
            if (mainMgr.is_treasure_get[mainMgr.floor - 1] == 1)
            {
            }
            else
            // すでに出現しているときだけ取れる
            if (mainMgr.is_treasure[mainMgr.floor - 1] == 1)
            {
                // The chest is marked taken before any reward, so a later click falls into the
                // empty branch above and grants nothing.
                mainMgr.is_treasure_get[mainMgr.floor - 1] = 1;

                // Only the first positive field is granted, in the order HP max, STR, DEF, SPEED,
                // LUCK, then item; for example, hp_max 0, str 5 and def 3 gives STR +5 only.
                if (hp_max > 0)
                {
                    player.hp_max += hp_max;
                    player.hp += hp_max;// ついでに回復する
                    mainMgr.ShowHeadRightBase("HP MAX +" + hp_max.ToString());
                }
                else
                if (str > 0)
                {
                    player.str += str;
                    mainMgr.ShowHeadRightBase("STR +" + str.ToString());
                }
                else
                if (def > 0)
                {
                    player.def += def;
                    mainMgr.ShowHeadRightBase("DEF +" + def.ToString());
                }
                else
                if (speed > 0)
                {
                    player.speed += speed;
                    mainMgr.ShowHeadRightBase("SPEED +" + speed.ToString());
                }
                else
                if (luck > 0)
                {
                    player.luck += luck;
                    mainMgr.ShowHeadRightBase("LUCK +" + luck.ToString());
                }
                else
                if (item_id > 0)
                {
                    // Item ids start at 1, so id 51 sets is_item[50].
                    mainMgr.is_item[item_id - 1] = 1;//入手済み

                    string item_name = mainMgr.GetItemName(item_id);
                    mainMgr.ShowHeadRightItem(item_id,"GET " + item_name);

                    headRightItemDisp = FindObjectOfType<HeadRightItemDisp>();
                    headRightItemDisp.SetSprite(item_id);


                    // 入手でパラメータに影響があるアイテムなら反映させておく
                    if (item_id == 51)
                    {
                        // Items 51 and 53 set the str of a named enemy under Stage/StageA, but
                        // only if that object exists in the scene.
                        GameObject g = GameObject.Find("Stage/StageA/Enemy011");
                        if (g)
                        {
                            Enemy e = g.GetComponent<Enemy>();
                            e.str = 100;
                        }
                    }
                    else
                    if (item_id == 53)
                    {
                        GameObject g = GameObject.Find("Stage/StageA/Enemy013");
                        if (g)
                        {
                            Enemy e = g.GetComponent<Enemy>();
                            e.str = 530;
                        }
                    }

                    mainMgr.SavePlayerPrefs();
                }
                player.RefreshTextParams();

                // Now that is_treasure_get is 1 for this floor, this switches to the opened
                // sprite.
                SpriteChange();

                Sound.PlaySe("se_treasure_get", 13);

                mainMgr.SavePlayerPrefs();
            }
        }
    }

    public void ShowTreasure()
    {
        SpriteChange();
    }
        
}
