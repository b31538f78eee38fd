using UnityEngine;

public class AutoMove : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 temp = transform.position;

        // Moves down at 20 world units per second whatever the frame rate, since the step is
        // scaled by frame time.
        temp.y -= 20 * Time.deltaTime;
        transform.position = temp;


    }
}
