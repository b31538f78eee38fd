using UnityEngine;

public class Move : MonoBehaviour
{
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Fly.f != null)
        {
            if (Fly.f.flag == 1)
            {
                // Removes only this component; the object stays in place but stops scrolling on
                // later frames.
                Destroy( this.GetComponent<Move>());
            }
        }
        move();
        
    }
    void move()
    {
        Vector3 temp = transform.position;

        temp.x -= speed * Time.deltaTime;
        transform.position = temp;
    }
    /// <summary>
    /// Objects that reach the trigger tagged "TuHuy" are destroyed, so off-screen obstacles don't
    /// pile up.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D target)
    {
        if(target.tag == "TuHuy")
        {
            Destroy(gameObject);
        }
    }
}
