/*
 * Keeps the day number in a two-digit label and calls MainScript.GameOver once it reaches maxDays.
 */
using UnityEngine;
using UnityEngine.UI;

public class DayCount : MonoBehaviour
{
    public MainScript main;
    public Text lblDay;
    public int maxDays = 28;
    
    public int day = 1;

    void Start()
    {
        if (lblDay != null)
        {
            lblDay.text = "Day: " + Fncs.PadNumber(day, 2);
        }
    }

    public void IncreaseDay()
    {
        day++;
        lblDay.text = "Day: " + Fncs.PadNumber(day, 2);
        // With maxDays 28, the increment that reaches day 28 ends the game.
        if (day >= maxDays)
        {
            if (main != null)
            {
                main.GameOver();
            }
        }
    }
}
