/*
 * Every second, spawns a copy of Ong at Ong's x and z with a random height between -1.8 and 1.8.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Spam : MonoBehaviour
{
    [SerializeField]
    GameObject Ong;
    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(spawner());
    }
    IEnumerator spawner()
    {
        yield return new WaitForSeconds(1.0f);
        Vector3 temp = Ong.transform.position;
        temp.y = Random.Range(-1.8f, 1.8f);
        Instantiate(Ong, temp, Quaternion.identity);
        // Each pass starts a new coroutine, so spawning continues until this object is destroyed.
        StartCoroutine(spawner());



    }
}
