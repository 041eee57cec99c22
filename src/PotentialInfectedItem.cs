/*
 * An item that, on its first hit by a sneeze ball, adds its infectionPotential as an end-of-day
 * infection chance to the linked Person.
 */
using UnityEngine;

public class PotentialInfectedItem : MonoBehaviour
{
    public Person personToInfect;

    public float points = 50;

    public float infectionPotential = 50;
    
    private bool alreadyhit = false;

    private bool AlreadyHit
    {
        get
        {
            return alreadyhit;
        }
        set
        {
            alreadyhit = value;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        // Once set, alreadyhit stops later hits from adding the same chance again.
        if (collision.gameObject.GameObjectIs(TAG.sneeze_ball) && !alreadyhit)
        {
            AlreadyHit = true;
            if (personToInfect.NotNull("Person to infect"))
            {
                personToInfect.AddInfectionProbability(infectionPotential);
            }
        }
    }
}
