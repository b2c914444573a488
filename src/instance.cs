/*
 * Shows the level object for CGlobals.current_lvl and moves this object to that level's start
 * transform; e.g. level 3 uses entry 2 of both lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class instance : MonoBehaviour
{
    public List<GameObject> lvls = new List<GameObject>();
    public List<Transform> ins = new List<Transform>();
    private int index;
    // Use this for initialization
    void Start()
    {
        index = CGlobals.current_lvl - 1;
        lvls[(CGlobals.current_lvl - 1)].SetActive(true);
        transform.position = ins[CGlobals.current_lvl - 1].position;

        transform.rotation = ins[CGlobals.current_lvl - 1].rotation;
    }

    // Update is called once per frame
    void Update()
    {
     
          
    }
}
