/*
 * Shows the saved TotalAmount coins, reread from PlayerPrefs every frame; unset shows 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class coinsvalue : MonoBehaviour
{
    public Text money;
    void Start()
    {

    }

    void Update()
    {
        money.text = PlayerPrefs.GetInt("TotalAmount").ToString();
    }
}
