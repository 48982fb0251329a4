/*
 * Shows one item picture on this object's SpriteRenderer. SetSprite maps an item number from 1 to
 * 60 onto the matching sprite among sixty fields filled in the Inspector. The renderer is fetched
 * in Start, so SetSprite depends on Start having run. A number outside 1 to 60 leaves the current
 * sprite as it is. An empty field sets the sprite to null, which draws nothing.
 */
using UnityEngine;

public class HeadRightItemDisp : MonoBehaviour
{
	// 先に全部追加しましょう
	
	public Sprite SprItem1;
	public Sprite SprItem2;
	public Sprite SprItem3;
	public Sprite SprItem4;
	public Sprite SprItem5;

	public Sprite SprItem6;
	public Sprite SprItem7;
	public Sprite SprItem8;
	public Sprite SprItem9;
	public Sprite SprItem10;
	
	public Sprite SprItem11;
	public Sprite SprItem12;
	public Sprite SprItem13;
	public Sprite SprItem14;
	public Sprite SprItem15;
	
	public Sprite SprItem16;
	public Sprite SprItem17;
	public Sprite SprItem18;
	public Sprite SprItem19;
	public Sprite SprItem20;
	
	public Sprite SprItem21;
	public Sprite SprItem22;
	public Sprite SprItem23;
	public Sprite SprItem24;
	public Sprite SprItem25;
	
	public Sprite SprItem26;
	public Sprite SprItem27;
	public Sprite SprItem28;
	public Sprite SprItem29;
	public Sprite SprItem30;
	
	public Sprite SprItem31;
	public Sprite SprItem32;
	public Sprite SprItem33;
	public Sprite SprItem34;
	public Sprite SprItem35;
	
	public Sprite SprItem36;
	public Sprite SprItem37;
	public Sprite SprItem38;
	public Sprite SprItem39;
	public Sprite SprItem40;
	
	public Sprite SprItem41;
	public Sprite SprItem42;
	public Sprite SprItem43;
	public Sprite SprItem44;
	public Sprite SprItem45;
	
	/// <summary>
	/// Items 47 to 50 are the ones whose flags, is_item[46] to [49], decide whether Enemy044 to
	/// Enemy047 are boosted.
	/// </summary>
	public Sprite SprItem46;
	public Sprite SprItem47;
	public Sprite SprItem48;
	public Sprite SprItem49;
	public Sprite SprItem50;
	
	/// <summary>
	/// Items 51 to 57 match the flags is_item[50] to [56] that Enemy011 to Enemy017 check.
	/// </summary>
	public Sprite SprItem51;
	public Sprite SprItem52;
	public Sprite SprItem53;
	public Sprite SprItem54;
	public Sprite SprItem55;

	/// <summary>
	/// Items 58 to 60 are the three whose flags Enemy060 checks together.
	/// </summary>
	public Sprite SprItem56;
	public Sprite SprItem57;
	public Sprite SprItem58;
	public Sprite SprItem59;
	public Sprite SprItem60;
	
	/// <summary>
	/// Set in Start and written by every case of SetSprite.
	/// </summary>
	SpriteRenderer _spriteRenderer;
	
	//---------------------------
	// start メソッド
	//---------------------------
	void Start()
	{
		// The object must carry a SpriteRenderer, because SetSprite writes through this reference
		// without a check.
		_spriteRenderer = gameObject.GetComponent<SpriteRenderer>();
	}

	//---------------------------
	// update メソッド
	//---------------------------
	void Update()
	{
	}
	
	//---------------------------
	// show メソッド
	//---------------------------
	public void SetSprite(int item_id)
	{
		// Each case copies one named field. Adding item 61 would need both a new SprItem61 field
		// and a new case, since nothing else maps numbers to fields.
		switch(item_id)
		{
			case 1:
				_spriteRenderer.sprite = SprItem1;
				break;
			case 2:
				_spriteRenderer.sprite = SprItem2;
				break;
			case 3:
				_spriteRenderer.sprite = SprItem3;
				break;
			case 4:
				_spriteRenderer.sprite = SprItem4;
				break;
			case 5:
				_spriteRenderer.sprite = SprItem5;
				break;

			case 6:
				_spriteRenderer.sprite = SprItem6;
				break;
			case 7:
				_spriteRenderer.sprite = SprItem7;
				break;
			case 8:
				_spriteRenderer.sprite = SprItem8;
				break;
			case 9:
				_spriteRenderer.sprite = SprItem9;
				break;
			case 10:
				_spriteRenderer.sprite = SprItem10;
				break;
				
			case 11:
				_spriteRenderer.sprite = SprItem11;
				break;
			case 12:
				_spriteRenderer.sprite = SprItem12;
				break;
			case 13:
				_spriteRenderer.sprite = SprItem13;
				break;
			case 14:
				_spriteRenderer.sprite = SprItem14;
				break;
			case 15:
				_spriteRenderer.sprite = SprItem15;
				break;
			
			case 16:
				_spriteRenderer.sprite = SprItem16;
				break;
			case 17:
				_spriteRenderer.sprite = SprItem17;
				break;
			case 18:
				_spriteRenderer.sprite = SprItem18;
				break;
			case 19:
				_spriteRenderer.sprite = SprItem19;
				break;
			case 20:
				_spriteRenderer.sprite = SprItem20;
				break;
			
			case 21:
				_spriteRenderer.sprite = SprItem21;
				break;
			case 22:
				_spriteRenderer.sprite = SprItem22;
				break;
			case 23:
				_spriteRenderer.sprite = SprItem23;
				break;
			case 24:
				_spriteRenderer.sprite = SprItem24;
				break;
			case 25:
				_spriteRenderer.sprite = SprItem25;
				break;

			case 26:
				_spriteRenderer.sprite = SprItem26;
				break;
			case 27:
				_spriteRenderer.sprite = SprItem27;
				break;
			case 28:
				_spriteRenderer.sprite = SprItem28;
				break;
			case 29:
				_spriteRenderer.sprite = SprItem29;
				break;
			case 30:
				_spriteRenderer.sprite = SprItem30;
				break;

			case 31:
				_spriteRenderer.sprite = SprItem31;
				break;
			case 32:
				_spriteRenderer.sprite = SprItem32;
				break;
			case 33:
				_spriteRenderer.sprite = SprItem33;
				break;
			case 34:
				_spriteRenderer.sprite = SprItem34;
				break;
			case 35:
				_spriteRenderer.sprite = SprItem35;
				break;

			case 36:
				_spriteRenderer.sprite = SprItem36;
				break;
			case 37:
				_spriteRenderer.sprite = SprItem37;
				break;
			case 38:
				_spriteRenderer.sprite = SprItem38;
				break;
			case 39:
				_spriteRenderer.sprite = SprItem39;
				break;
			case 40:
				_spriteRenderer.sprite = SprItem40;
				break;

			case 41:
				_spriteRenderer.sprite = SprItem41;
				break;
			case 42:
				_spriteRenderer.sprite = SprItem42;
				break;
			case 43:
				_spriteRenderer.sprite = SprItem43;
				break;
			case 44:
				_spriteRenderer.sprite = SprItem44;
				break;
			case 45:
				_spriteRenderer.sprite = SprItem45;
				break;
			
			case 46:
				_spriteRenderer.sprite = SprItem46;
				break;
			case 47:
				_spriteRenderer.sprite = SprItem47;
				break;
			case 48:
				_spriteRenderer.sprite = SprItem48;
				break;
			case 49:
				_spriteRenderer.sprite = SprItem49;
				break;
			case 50:
				_spriteRenderer.sprite = SprItem50;
				break;

			case 51:
				_spriteRenderer.sprite = SprItem51;
				break;
			case 52:
				_spriteRenderer.sprite = SprItem52;
				break;
			case 53:
				_spriteRenderer.sprite = SprItem53;
				break;
			case 54:
				_spriteRenderer.sprite = SprItem54;
				break;
			case 55:
				_spriteRenderer.sprite = SprItem55;
				break;
				
			case 56:
				_spriteRenderer.sprite = SprItem56;
				break;
			case 57:
				_spriteRenderer.sprite = SprItem57;
				break;
			case 58:
				_spriteRenderer.sprite = SprItem58;
				break;
			case 59:
				_spriteRenderer.sprite = SprItem59;
				break;
			case 60:
				_spriteRenderer.sprite = SprItem60;
				break;

			// Unknown numbers, including 0 and negatives, keep whatever sprite is already showing.
			default: break;
		}
	}
}
