/*
 * Builds the list of character prefabs from the Inspector array plus three prefabs loaded from
 * Resources, which take the indices after Character.Length. When Active, it instantiates the one
 * chosen by Library.GetCharacter(), moves its first child to spawn point "sp0", and marks it
 * flying if IsFly is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class Config : MonoBehaviour
{
    public GameObject[] Character;
    public bool Active;
    public bool IsFly;

    void Awake()
    {
        List<GameObject> TCharacter = new List<GameObject>();
        TCharacter.AddRange(Character);
        TCharacter.Add(Resources.Load("Vegito", typeof(GameObject)) as GameObject);
        TCharacter.Add(Resources.Load("Gotenks", typeof(GameObject)) as GameObject);
        TCharacter.Add(Resources.Load("Ssjb Vegito", typeof(GameObject)) as GameObject);

        new GameObject("Temp");
        if (Active)
        {
            GameObject go = TCharacter[Library.GetCharacter()];
            go = Instantiate(go, Vector2.zero, go.transform.rotation) as GameObject;
            // Position and the flying flag go on the first child, which holds the Controller.
            go = go.transform.GetChild(0).gameObject;
            go.transform.position = GameObject.Find("sp0").transform.position;
            if (IsFly)
            {
                go.GetComponent<Controller>().IsFly = true;
            }
        }
    }
}
