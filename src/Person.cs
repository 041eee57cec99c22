/*
 * Tracks one person's infection. A sneeze-ball hit infects at once and adds points. Nearby items
 * add chances that are rolled when MainScript ends the day. Once infected, CalculateInfected
 * returns true on every later call.
 */
using System.Collections.Generic;
using UnityEngine;

public class Person : MonoBehaviour
{
    /// <summary>
    /// This is the roll range for Fncs.InRange, so a chance of p means p draws out of 100.
    /// </summary>
    private const int range = 100;
    public float points = 10;
    public int Index = 1;
    public bool onAntiBiotics = false;

    public ImmuneSystem immuneSystem = ImmuneSystem.Normal;

    private bool infected = false;
    private List<float> infectedprobabilities = new List<float>();


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void AddInfectionProbability(float percentage)
    {
        this.infectedprobabilities.Add(percentage);
    }

    public bool CalculateInfected()
    {
        if (infected)
        {
            return true;
        }
        // Each recorded chance is rolled separately. The first success infects and adds 50 points,
        // and the remaining chances are skipped.
        foreach (float ip in infectedprobabilities)
        {
            // With an immuneSystem value of 20, ip 50 gives 25 × Fncs.Binary(onAntiBiotics).
            float probabilitytoinfect = ip * ((int)immuneSystem / 20f) * (Fncs.Binary(onAntiBiotics) * .5f);
            if (Fncs.InRange(probabilitytoinfect, range))
            {
                Fncs.POINTS += 50;
                return infected = true;
            }
        }
        return false;
    }

    void OnCollisionEnter(Collision collision)
    {
        Collision(collision);
    }

    public void Collision(Collision collision)
    {
        if (collision.gameObject.GameObjectIs(TAG.sneeze_ball))
        {
            infected = true;
            Fncs.POINTS += points.RoundFloat();
        }
    }
    
    public void AUTOINFECT()
    {
        infected = true;
    }
}
