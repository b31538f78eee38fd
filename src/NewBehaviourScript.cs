/*
 * At Start, scales the sprite so its bounds fill the main orthographic camera's view.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        Vector3 temp = transform.localScale;
        float height = sr.bounds.size.y;
        float width = sr.bounds.size.x;
        float worldHeight = Camera.main.orthographicSize * 2.0f;
        float worldWidth = worldHeight * Screen.width / Screen.height;

        // Multiplies the scale by the ratio of view size to sprite size. For example, a
        // 2-unit-tall sprite under orthographicSize 5 has its y scale multiplied by 5.
        temp.y *= worldHeight / height;
        temp.x *= worldWidth / width;

        transform.localScale = temp;
    }
}
