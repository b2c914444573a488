/*
 * Cycles the renderer's main texture through a, b and c, one every 0.25 seconds, for as long as
 * the object is active.
 */
using UnityEngine;
using System.Collections;

public class blink : MonoBehaviour
{
    public Texture a;
    public Texture b;
    public Texture c;

    void Start()
    {
        StartCoroutine(CycleTextures(0.25f));
    }

    IEnumerator CycleTextures(float waitTime)
    {
        while (true)
        {
            yield return new WaitForSeconds(waitTime);
            // Reading material gives this renderer its own material copy, so objects sharing the
            // original are unaffected.
            GetComponent<Renderer>().material.mainTexture = a;

            yield return new WaitForSeconds(waitTime);
            GetComponent<Renderer>().material.mainTexture = b;

            yield return new WaitForSeconds(waitTime);
            GetComponent<Renderer>().material.mainTexture = c;

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
