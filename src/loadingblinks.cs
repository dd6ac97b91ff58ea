/*
 * Runs the same green, yellow and red loading sequence, with the lights assigned in the Inspector
 * rather than found by name, and one second per step. Start hides all three and launches the
 * coroutine; Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class loadingblinks : MonoBehaviour
{

    public GameObject green;
    public GameObject yellow;
    public GameObject red;

    void Start()
    {
        green.SetActive(false);
        yellow.SetActive(false);
        red.SetActive(false);
        StartCoroutine(lights());
    }

    void Update()
    {

    }
    /// <summary>
    /// There are six one-second waits, so the run ends after about six seconds with red lit and
    /// does not repeat.
    /// </summary>
    IEnumerator lights()
    {
        //Wait for 1 second
        yield return new WaitForSeconds(1f);
        green.SetActive(true);
        //Wait for 1 second
        yield return new WaitForSeconds(1f);
        green.SetActive(false);
        yellow.SetActive(true);

        yield return new WaitForSeconds(1f);
        yellow.SetActive(false);
        red.SetActive(true);

        yield return new WaitForSeconds(1f);
        red.SetActive(false);
        green.SetActive(true);
        yield return new WaitForSeconds(1f);
        green.SetActive(false);
        yellow.SetActive(true);

        yield return new WaitForSeconds(1f);
        yellow.SetActive(false);
        red.SetActive(true);
    }
}
