/*
 * Plays the true-ending scene as a small state machine stepped in FixedUpdate. In state 0 the text
 * panel climbs from y -1700 back to its original spot, then the white background fades in. State
 * 100 waits until EndWhiteFadeIn starts state 200, which grows the player sprite. Once the scale
 * passes 7, the black front layer fades in while the sprite keeps growing in state 301.
 * EndFrontBlackFadeIn stops the music and loads the Title scene.
 */
using UnityEngine;

public class EndingtrueMgr : MonoBehaviour
{
	GameObject ObjCPEndingtrueText;
	EndingtrueBgWhite endingtrueBgWhite;
	EndingtrueFrontBlack endingtrueFrontBlack;
	Vector3 positionOrigin;
	GameObject ObjEndingtruePlayer;
	float pScale = 1;
	int state;
	int timer;
	
	void Start()
	{
		ObjCPEndingtrueText = GameObject.Find("Canvas/Panel/CPEndingtrueText");
		
		endingtrueBgWhite = FindObjectOfType<EndingtrueBgWhite>();
		endingtrueFrontBlack = FindObjectOfType<EndingtrueFrontBlack>();
		ObjEndingtruePlayer = GameObject.Find("EndingtruePlayer");
		
		Sound.LoadBgm("bgm_ending", "bgm_ending");
		Sound.PlayBgm("bgm_ending", true);
		
		state = 0;
        timer = 0;
		pScale = 1;
		
		// position 初期化
		positionOrigin = ObjCPEndingtrueText.transform.localPosition;
		Vector3 position = ObjCPEndingtrueText.transform.localPosition;
		position.y = -1700;
		ObjCPEndingtrueText.transform.localPosition = position;
	}

	void Update()
	{
	}
	
	void FixedUpdate()
	{
		if (state == 0)
		{
			// position
			Vector3 position = ObjCPEndingtrueText.transform.localPosition;
			// At 1.5 units per fixed step, the climb from -1700 to an origin at y 0 takes about
			// 1134 steps.
			position.y += 1.5f;
			
			if (position.y >= positionOrigin.y)
			{
				position.y = positionOrigin.y;
				state = 100;
				endingtrueBgWhite.FadeIn();
			}
			
			ObjCPEndingtrueText.transform.localPosition = position;
		}
		else if (state == 100)
		{
			// do nothing
		}
		else if (state == 200) // 開始
		{
			ObjEndingtruePlayer.transform.localScale = new Vector3(pScale, pScale, 1);
			pScale += 0.05f;
			// Scale starts at 1 and grows 0.05 per step, so it passes 7 after about 120 steps.
			if (pScale > 7)
			{
				state = 301;
				endingtrueFrontBlack.FadeIn();
			}
		}
		else if (state == 300) // 開始
		{
			if (timer > 60)
			{
				state = 301;
				endingtrueFrontBlack.FadeIn();
			}
		}
		else if (state == 301) // 終了
		{
			ObjEndingtruePlayer.transform.localScale = new Vector3(pScale, pScale, 1);
			pScale += 0.05f;
		}
		
		timer++;
		
		Debug.Log("state = " + state);
	}
	
	/// <summary>
	/// Starts the growth phase. It resets timer and moves the text to y 1700, away from the resting
	/// point it reached in state 0.
	/// </summary>
	public void EndWhiteFadeIn()
	{
		timer = 0;
		state = 200;
		
		// position
		Vector3 position = ObjCPEndingtrueText.transform.localPosition;
		position.y = 1700;
		ObjCPEndingtrueText.transform.localPosition = position;
	}

	// ゲーム終了
	public void EndFrontBlackFadeIn()
	{
		Sound.StopBgm();
		Application.LoadLevel("Title");
	}
}
