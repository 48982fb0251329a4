using UnityEngine;

/// <summary>
/// The ending's fades, as AllBlack fades: FadeIn raises alpha from 0 by 0.008 a fixed step, and
/// once opaque the fade stops and EndFadeIn tells EndingtrueMgr, once per FadeIn.
/// </summary>
public abstract class EndingtrueFade : MonoBehaviour
{
	protected EndingtrueMgr endingtrueMgr;
	SpriteRenderer spRenderer;
	float alpha;
	int state;

	//---------------------------
	// start メソッド
	//---------------------------
	protected void Start()
	{
		endingtrueMgr = FindObjectOfType<EndingtrueMgr>();
		spRenderer = GetComponent<SpriteRenderer>();
		state = 0;
		SetAlpha(0);
	}

	//---------------------------
	// fixedupdate メソッド
	//---------------------------
	protected void FixedUpdate()
	{
		if (state == 100)
		{
			SetAlpha(alpha + 0.008f);
			if (alpha >= 1.0f)
			{
				state = 0;
				EndFadeIn();
			}
		}
	}

	public void FadeIn()
	{
		state = 100;
		SetAlpha(0);
	}

	void SetAlpha(float a)
	{
		alpha = a;
		Color col = spRenderer.color;
		col.a = alpha;
		spRenderer.color = col;
	}

	protected abstract void EndFadeIn();
}
