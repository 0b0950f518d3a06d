using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AudioHandling : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        InvokeRepeating("AudioTrueFalse", 5, 5f);
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Disables the AudioSource for 5 seconds, then enables it again.
    /// </summary>
    IEnumerator AudioTrueFalse()
    {

        this.gameObject.GetComponent<AudioSource>().enabled = false;
        yield return new WaitForSeconds(5f);

        this.gameObject.GetComponent<AudioSource>().enabled = true;




    }
}
