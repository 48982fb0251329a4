/*
 * Fades this sprite from transparent to opaque and notifies MainMgr once it is fully opaque. Start
 * hides it, FadeIn restarts the fade and places the object, and FixedUpdate raises alpha while
 * state is 100.
 */
using UnityEngine;

public class AllBlack : MonoBehaviour
{
    // Start is called before the first frame update

    float x, y;
    float x_hide, y_hide;
    int timer;
    int state;

    SpriteRenderer spRenderer;
    float alpha;

    MainMgr mainMgr;

    void Start()
    {
        mainMgr = FindObjectOfType<MainMgr>();

        timer = 0;
        state = 0;

        spRenderer = GetComponent<SpriteRenderer>();

        alpha = 0;
        Color col = spRenderer.color;
        col.a = alpha;
        spRenderer.color = col;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void FixedUpdate()
    {
        // State 100 means a fade is running and 0 means idle.
        if( state == 100 )
        {
            alpha += 0.008f;
            Color col = spRenderer.color;
            col.a = alpha;
            spRenderer.color = col;
            // At 0.008 per step, alpha reaches 1 after roughly 125 fixed steps. Resetting state
            // here stops the increments, so EndAllBlackFadeIn is called once per fade.
            if ( alpha >= 1.0f )
            {
                state = 0;
                mainMgr.EndAllBlackFadeIn();
            }
        }
        timer++;
    }

    public void FadeIn()
    {
        timer = 0;
        state = 100;
        // Alpha goes back to 0, so calling FadeIn during a fade restarts it from transparent.
        alpha = 0;
        Color col = spRenderer.color;
        col.a = alpha;
        spRenderer.color = col;
        Vector3 pos;
        pos.x = x;
        pos.y = y;
        pos.z = 0;
        transform.position = pos;
    }
}
