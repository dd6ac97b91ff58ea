/*
 * Acts as a gear selector. Each button sets one of three static flags (parking, reverse, drive)
 * and clears the other two, so other scripts can read the current gear; all three are false until
 * a button is pressed. Each press also enables GearSound and disables it one second later.
 */
using UnityEngine;

public class togglebutton : MonoBehaviour
{

    public static bool onparking;
    public static bool onreverse;
    public static bool ondrive;
    public GameObject Gearsound;


    void Start()
    {
        Gearsound = GameObject.Find("GearSound");
        Gearsound.SetActive(false);
    }

    void Update()
    {

    }

    public void OnClickParking()
    {
        Gearsound.SetActive(true);
        // Invoke looks up waitgear by name, so renaming that method breaks this call.
        Invoke("waitgear", 1.0f);
        onparking = true;
        ondrive = false;
        onreverse = false;
    }
    public void OnClickReverse()
    {
        Gearsound.SetActive(true);
        Invoke("waitgear", 1.0f);
        onreverse = true;
        ondrive= false;
        onparking = false;
    }
    public void OnClickDrive()
    {
        Gearsound.SetActive(true);
        Invoke("waitgear", 1.0f);
        onreverse = false;
        ondrive= true;
        onparking= false;
    }
    public void waitgear()
    {
        Gearsound.SetActive(false); 
    }
}
