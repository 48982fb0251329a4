/*
 * Flashes a white sprite on and off, then hides it and tells MainMgr that the flash has ended.
 * SetFlash places it at (0, -1.3) fully opaque and starts the cycle; FixedUpdate then clears alpha
 * at timer 2 and restores it at timer 4, counting down flash_cnt.
 */
using UnityEngine;

public class White : MonoBehaviour {

	private float x;
	private float y;

	private float x_hide;
	private float y_hide;

	int timer;

	int state;

	SpriteRenderer spRenderer;
	float alpha;

	int flash_cnt;

	private MainMgr mainMgr;

	// Use this for initialization
	void Start () {
		mainMgr = FindObjectOfType<MainMgr>();
		x = 0;
		y = -1.3f;

		x_hide = 0;
		y_hide = 100;
		timer = 0;

		state = 0;

		spRenderer = GetComponent<SpriteRenderer>();
		alpha = 0;

		flash_cnt = 0;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate () {
		if(state == 100)
		{
			int flash_speed = 4;
			if(timer == flash_speed / 2)
			{
				alpha = 0;
				Color c = spRenderer.color;
				c.a = alpha;
				spRenderer.color = c;

				// With SetFlash(1), the count reaches 0 on the first restore, so the next clear
				// ends the flash after two visible spans.
				if(flash_cnt <= 0)
				{
					state = 0;

					transform.position = new Vector3(x_hide, y_hide, 0);

					mainMgr.EndWhiteFlash();
				}
			}
			if(timer == flash_speed)
			{
				alpha = 1.0f;
				Color c = spRenderer.color;
				c.a = alpha;
				spRenderer.color = c;

				flash_cnt--;

				timer = 0;
			}
		}
		
		timer++;
	}

	public void SetFlash(int cnt)
	{
		flash_cnt = cnt;

		timer = 0;

		state = 100;

		alpha = 1;
		Color c = spRenderer.color;
		c.a = alpha;
		spRenderer.color = c;

		transform.position = new Vector3(x, y, 0);
	}

	}
