/*
 * Holds how many sneezes the active person has left and mirrors the number in a label. MainScript
 * resets it to MaxSneezeCount for each new contagion, and ContagiousPerson subtracts one after
 * each ball lands.
 */
using UnityEngine;
using UnityEngine.UI;

public class SneezeCount : MonoBehaviour
{
    public int MaxSneezeCount = 2;
    public Text lblSneezeCount;
    private int currentcount = 0;

    public int Count
    {
        get
        {
            return currentcount;
        }
    }

    void Start()
    {
        currentcount = MaxSneezeCount;
        if (lblSneezeCount != null)
        {
            lblSneezeCount.text = currentcount.ToString();
        }
    }

    public void ResetCounter()
    {
        currentcount = MaxSneezeCount;
        ResetText();
    }

    private void ResetText()
    {
        if (lblSneezeCount != null)
        {
            lblSneezeCount.text = currentcount.ToString();
        }
    }

    public void SubtractCount()
    {
        // The count has no lower bound; ContagiousPerson treats any value under 1 as spent.
        currentcount--;
        ResetText();
    }
    
    public void AUTOREMOVECOUNT()
    {
        // Setting the count to 0 means the following SubtractCount makes it -1 and ends the day.
        currentcount = 0;
        ResetText();
    }
}
