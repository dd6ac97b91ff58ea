/*
 * Plays a one-time traffic-light sequence on three scene objects found by name. All three start
 * hidden, then a coroutine lights green, yellow and red in turn, twice, at 0.8 seconds per step.
 * Whenever the static checkloading flag is false, Update hides all three every frame, which
 * overrides the sequence.
 */
using UnityEngine;
using System.Collections;

public class blinksScript : MonoBehaviour
{

    public GameObject green;
    public GameObject yellow;
    public GameObject red;

    /// <summary>
    /// Static, so any script can read or clear it. Start sets it true, and clearing it blanks the
    /// lights.
    /// </summary>
    public static bool checkloading;

    void Start()
    {
        green = GameObject.Find("Green");
        yellow= GameObject.Find("Yellow");
        red= GameObject.Find("Red");
        checkloading = true;
        green.SetActive(false);
        yellow.SetActive(false);
        red.SetActive(false);
        StartCoroutine(lights());
    }

    void Update()
    {
        if (checkloading == false)
        {
            green.SetActive(false);
            yellow.SetActive(false);
            red.SetActive(false);
        }

    }
    /// <summary>
    /// There are six 0.8 second waits, so the sequence ends after about 4.8 seconds with red lit;
    /// it does not repeat.
    /// </summary>
    IEnumerator lights()
    {
        //Wait for 0.8 seconds
        yield return new WaitForSeconds(0.8f);
        green.SetActive(true);
        //Wait for 0.8 seconds
        yield return new WaitForSeconds(0.8f);
        green.SetActive(false);
        yellow.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        yellow.SetActive(false);
        red.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        red.SetActive(false);
        green.SetActive(true);
        yield return new WaitForSeconds(0.8f);
        green.SetActive(false);
        yellow.SetActive(true);

        yield return new WaitForSeconds(0.8f);
        yellow.SetActive(false);
        red.SetActive(true);
    }

}
