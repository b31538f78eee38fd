/*
 * Controls the player body. Button only sets a request flag, and the next unpaused Update turns it
 * into a jump. Passing an OngCong trigger adds a point and updates the score text. Hitting a Cot
 * or Dat collider ends the run: it destroys the object found as OngCong, plays the death sound,
 * stops BGM and shows the end panel. Escape toggles pause through ControlGameplay.cg.
 */
using UnityEngine;

public class Fly : MonoBehaviour
{
    public static Fly f;
    Rigidbody2D body;

    [SerializeField]
    AudioSource au, BGM;

    [SerializeField]
    AudioClip fly, ping, dead;

    bool isAlive, tapped;

    public float bounce = 4.5f;
    GameObject spawner;

    public int score, flag;

    bool isPause=false;
    
    private void Awake()
    {
        isAlive = true;
        body = GetComponent<Rigidbody2D>();
        Makef();
        spawner = GameObject.Find("OngCong");
    }
    void Makef()
    {
        if(f==null)
        {
            f = this;
        }
    }
    private void Update()
    {
        // While paused, a pending tap is not consumed, so it turns into a jump right after
        // resuming.
        if (!isPause)
        {
            flying();
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                isPause = true;
                ControlGameplay.cg.Pause();

            }
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            isPause = false;
            ControlGameplay.cg.Resume();


        }
    }
    void flying()
    {
        // tapped is set by Button and cleared here, so one tap gives one jump,
        // and taps after death do nothing.
        if (isAlive && tapped)
        {
            tapped = false;
            // Only the vertical velocity is replaced. A bounce of 4.5 gives an upward speed of 4.5
            // however fast the body was falling.
            body.velocity = new Vector2(body.velocity.x, bounce);
            au.PlayOneShot(fly);
           
        }
    }
    public void Button()
    {
        tapped = true;
    }
    private void OnTriggerEnter2D(Collider2D target)
    {
        if(target.tag == "OngCong")
        {
            score++;
            if (ControlGameplay.cg != null)
            {
                ControlGameplay.cg.SetScore(score);
            }
            au.PlayOneShot(ping);
        }
        }
    private void OnCollisionEnter2D(Collision2D target)
    {
        if(target.gameObject.tag == "Cot" || target.gameObject.tag == "Dat")
        {
            // isAlive keeps the death effects from repeating on later contacts, but the end panel
            // is still refreshed on each hit.
            if (isAlive)
            {
                isAlive = false;
                Destroy(spawner);
                au.PlayOneShot(dead);
                BGM.Stop();
            }
            if (ControlGameplay.cg != null)
            {
                ControlGameplay.cg.ShowPanel(score);
            }
           
            
        }
    }
}
