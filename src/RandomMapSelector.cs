/*
 * Picks a map at random on start: int Random.Range(1, 4) excludes 4, so map is 1, 2 or 3 and
 * activates the matching object.
 */
using UnityEngine;

public class RandomMapSelector : MonoBehaviour
{
    public int map;

    [Header("Objects")]
    public GameObject map1;
    public GameObject map2;
    public GameObject map3;

    void Start()
    {
        map = Random.Range(1, 4);

        if (map == 1)
        {
            map1.SetActive(true);
        }
        else if (map == 2)
        {
            map2.SetActive(true);
        }
        else if (map == 3)
        {
            map3.SetActive(true);
        }
    }

}
