/*
 * Runs a round of infection. The first entry in people starts infected and the rest go into a
 * healthy list. The infected person with the highest Index becomes the active ContagiousPerson.
 * When that person runs out of sneezes, ReturnToSelection advances the day, rolls infection for
 * each healthy person, moves the newly infected across and selects again. Reaching bossIndex wins,
 * and DayCount calls GameOver at the day limit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class MainScript : MonoBehaviour
{
    public DayCount dayCount;
    
    public SneezeCount sneezeCount;

    public Person[] people;

    /// <summary>
    /// Selecting a contagion whose Index is at least this value triggers Win through the index
    /// setter.
    /// </summary>
    public float bossIndex = 20;

    public string GameOverScreen = "Loser";

    public string winscene = "Winner";

    private List<Person> _people = new List<Person>();

    private List<Person> infected = new List<Person>();


    private ContagiousPerson currentContagion;

    private int _index = 0;
    /// <summary>
    /// Every assignment is compared with bossIndex, so storing the selected Index here is what
    /// checks for a win.
    /// </summary>
    private int index
    {
        get
        {
            return _index;
        }
        set
        {
            _index = value;
            if (_index >= bossIndex)
            {
                Win();
            }
        }
    }

    void Start()
    {
        if (dayCount != null)
        {
            dayCount.main = this;
        }
        if (people != null)
        {
            // The first entry of people is the starting infected person and is taken out of the
            // healthy list.
            _people.AddRange(people);
            //Starting infected person
			infected.Add(_people[0]);
            _people.RemoveAt(0);
        }
        // set current contagion
        index = SetCurrentContagion();
    }

    public void GameOver()
    {
        Debug.Log("Gameover");
        // game over
        if (currentContagion != null)
        {
            FirstPersonController fpc = currentContagion.GetComponent<FirstPersonController>();
            if (fpc != null)
            {
                fpc.m_MouseLook.SetCursorLock(false);
            }
        }
		// The scene is loaded only if it can be loaded; otherwise GameOver just logs and frees the
		// cursor.
		if (Application.CanStreamedLevelBeLoaded(GameOverScreen))
		{
			SceneManager.LoadScene(GameOverScreen);
		}
        
    }
    
    public void Update()
    {
        // Right click with LeftControl and LeftAlt held infects the first healthy person, in list
        // order, whose Index exceeds the current one. It also empties the sneeze count and calls
        // ReturnToView, whose subtraction takes the count below 1 and so ends the day.
        if (Input.GetMouseButtonDown(1) && Input.GetKey(KeyCode.LeftControl) && Input.GetKey(KeyCode.LeftAlt))
        {
            for (int i = 0; i < _people.Count; i++)
            {
                Person p = _people[i];
                if (p.Index > index)
                {
                    p.AUTOINFECT();
                    sneezeCount.AUTOREMOVECOUNT();
                    currentContagion.ReturnToView();
                    break;
                }
            }
        }
    }

    void Win()
    {
        FirstPersonController fpc = currentContagion.GetComponent<FirstPersonController>();
        if (fpc != null)
        {
            fpc.m_MouseLook.SetCursorLock(false);
        }
        Debug.Log("WIN!");
        if (Application.CanStreamedLevelBeLoaded(winscene))
        {
            SceneManager.LoadScene(winscene);
        }
    }

    // Return to View
    public void ReturnToSelection()
    {
        // EndOfDay runs first so people infected overnight are candidates in the new selection.
        EndOfDay();
        // def index
        index = SetCurrentContagion();
    }

    // next day (loop through int people and check if infected)
    private void EndOfDay()
    {
        if (dayCount != null)
        {
            dayCount.IncreaseDay();
        }
        for (int i = 0; i < _people.Count; i++)
        {
            if (i >= _people.Count)
            {
                break;
            }
            Person p = _people[i];
            if (p.CalculateInfected())
            {
                infected.Add(p);
                _people.RemoveAt(i);
                // Stepping i back re-reads the slot that the next person shifted into. In [a,b,c]
                // with b infected at i=1, c moves to slot 1 and is read on the next pass.
                i--;
            }
        }
    }

    // Infected person ready to attack
    private int SetCurrentContagion()
    {
        // Select Infected-person with z-index
        Person selectedPerson = infected[0];
        // Picks the highest Index starting from infected[0]. Because of >=, the last of several
        // equal Index values wins.
        foreach (Person person in infected)
        {
            if (person.Index >= selectedPerson.Index)
            {
                selectedPerson = person;
            }
        }
        ContagiousPerson sperson = selectedPerson.GetComponent<ContagiousPerson>();
        if (currentContagion != null)
        {
            // The old contagion is disabled before the new one is enabled, so reselecting the same
            // person leaves it enabled.
            currentContagion.Enable(false);
        }
        if (sperson != null)
        {
            sperson.Enable(true);
            sperson.main = this;
        }
        currentContagion = sperson;
        // Each new selection gets a full sneeze count. Callers store the returned Index in index,
        // which may trigger Win.
        sneezeCount.ResetCounter();
        return selectedPerson.Index;
    }


}
