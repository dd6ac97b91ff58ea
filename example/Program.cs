// The start: plays the engine's part (see README.md).
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Only public instance methods declared on the script's own class count as commands, so
    /// inherited methods such as Invoke or StartCoroutine cannot be typed.
    /// </summary>
    const BindingFlags Handler = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    // As the editor sets it up: the loading and decline panels hidden.
    public static mainmenu Menu()
    {
        // The tests also build the menu through this method, so they start from the same panel
        // states.
        mainmenu menu = new GameObject("Menu").AddComponent<mainmenu>();
        menu.loadingpanel = new GameObject("LoadingPanel");
        menu.carselection = new GameObject("CarSelection");
        menu.policypanel = new GameObject("PolicyPanel");
        menu.declinepanel = new GameObject("DeclinePanel");
        menu.loadingpanel.SetActive(false);
        menu.declinepanel.SetActive(false);
        return menu;
    }

    static void Main()
    {
        // These are named objects the scripts can look up; they start active, because
        // GameObject.Find only returns active objects.
        Array.ForEach(new[] { "Sound", "Green", "Yellow", "Red", "GearSound" }, name => new GameObject(name));
        new GameObject("Coins").AddComponent<coinsvalue>().money = new GameObject("Money").AddComponent<Text>();
        loadingblinks loading = new GameObject("LoadingLights").AddComponent<loadingblinks>();
        (loading.green, loading.yellow, loading.red) = (new GameObject("LoadingGreen"), new GameObject("LoadingYellow"), new GameObject("LoadingRed"));
        new GameObject("Lights").AddComponent<blinksScript>();
        MonoBehaviour[] buttons = { Menu(), new GameObject("Gears").AddComponent<togglebutton>() };

        // One frame runs before any input, so each active script has had its Start and first
        // Update.
        Engine.Step();
        string line;
        while (!Application.quitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // A lone number is a count of seconds to play, read with a dot as the decimal point
            // and rounded to 0.02 s frames: 1.5 runs 75 frames.
            if (words.Length == 1 && double.TryParse(words[0], CultureInfo.InvariantCulture, out double seconds))
            {
                Engine.Run(seconds);
            }
            else if (words.Length == 2 && int.TryParse(words[1], out int value))
            {
                // A key and an integer store a preference, such as TotalAmount, which the coins
                // display reads.
                PlayerPrefs.SetInt(words[0], value);
            }
            else if (words.Length == 1 && Array.Find(buttons, b => b.GetType().GetMethod(words[0], Handler) != null) is MonoBehaviour button)
            {
                // The first script in the array that declares the method gets the command, and the
                // method is called with no arguments.
                button.GetType().GetMethod(words[0], Handler).Invoke(button, null);
            }
            else if (words.Length > 0)
            {
                Console.WriteLine("no button handler named " + line);
            }
        }
    }
}
