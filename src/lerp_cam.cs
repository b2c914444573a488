/*
 * Plays a camera move and walks level-specific pedestrian objects. Start picks the pair of civil
 * entries for CGlobals.current_lvl and sets isLerp, and the first Update starts the Transition
 * coroutine and clears the flag. Transition disables the other camera and slides this camera from
 * init_pos to target. Once end_isLerp is set, it slides from end_lerpPos to target_2 instead.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class lerp_cam : MonoBehaviour
{
    public Transform target;
    public GameObject RCCcam;
    public List<GameObject> civil = new List<GameObject>();
    public GameObject toward;
    public GameObject init_pos;
    public float transitionDuration = 3.5f;
    public static bool isLerp;
    public static bool end_isLerp;
    public GameObject end_lerpPos;
    public List<GameObject> end_target = new List<GameObject>();
    public GameObject target_2;

    private bool timerRunning;
    private float timer = 3;
    int civilIndex = -2;

    // Use this for initialization
    void Start()
    {
        end_isLerp = false;
        // civilIndex starts at -2 and gains 2 per level, ending at 2 × (level − 1); e.g. level 3
        // gives 4, so civil entries 4 and 5 belong to that level.
        for (int i = 1; i <= CGlobals.current_lvl; i++)
        {
            civilIndex += 2;
        }
        isLerp = true;
        timerRunning = false;
    }

    // Update is called once per frame
    void Update()
    {
        civil[civilIndex].transform.LookAt(toward.transform.position);
        // Moves at most 0.05 units per frame, so walking speed depends on frame rate.
        civil[civilIndex].transform.position = Vector3.MoveTowards(civil[civilIndex].transform.position,
            toward.transform.position, 0.05f);
        civil[civilIndex].GetComponent<Animation>().Play();

        if (end_isLerp)
        {
            civil[civilIndex + 1].SetActive(true);
            civil[civilIndex + 1].transform.LookAt(end_target[(CGlobals.current_lvl - 1)].transform.position);
            civil[civilIndex + 1].transform.position = Vector3.MoveTowards(civil[civilIndex + 1].transform.position,
                end_target[(CGlobals.current_lvl - 1)].transform.position, 0.05f);
            civil[civilIndex + 1].GetComponent<Animation>().Play();
        }


        if (timerRunning)
        {
            timer -= Time.deltaTime;
        }

        if (isLerp)
        {
            StartCoroutine(Transition());
            isLerp = false;
        }
    }

    void civil_()
    {
        civil[civilIndex + 1].SetActive(true);
    }
    IEnumerator Transition()
    {
        CGlobals.isStaring = false;
        timerRunning = true;
        RCCcam.SetActive(false);
        float t = 0f;
        Vector3 startingPos = init_pos.transform.position;
        while (t < 1f)
        {
            // With timeScale 1 and duration 3.5, t reaches 1 after about 3.5 seconds; while
            // timeScale is 0, t stops growing and the camera stays put.
            t += Time.deltaTime * (Time.timeScale / transitionDuration);
            if (!end_isLerp)
            {
                transform.position = Vector3.Lerp(startingPos, target.position, t);
                // Rotation lerps from its current value by a small fraction each frame, so it
                // eases toward target rather than arriving exactly at t = 1.
                transform.rotation = Quaternion.Lerp(transform.rotation, target.rotation, t * 0.02f);

            }
            else
            {
                Invoke("civil_",2f);
                transform.position = Vector3.Lerp(end_lerpPos.transform.position, target_2.transform.position, t);
                transform.rotation = Quaternion.Lerp(end_lerpPos.transform.rotation, target_2.transform.rotation, 0.01f * t);
            }

            yield return 0;
        }

    }
}
