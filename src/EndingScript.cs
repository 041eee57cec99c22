/*
 * Handles the replay and main-menu buttons of an ending screen. Each plays the clip on the object
 * named ButtonClickingSound and waits for that clip's length, so the click is heard. It then loads
 * the Office Scene or MainMenu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
public class EndingScript : MonoBehaviour
{
    public void ClickReplay()
    {
        StartCoroutine(DelayClickReplay());
    }

    IEnumerator DelayClickReplay()
    {
        GameObject.Find("ButtonClickingSound").GetComponent<AudioSource>().Play();

        // The wait lasts exactly the clip's length, so the scene change comes once the click sound
        // ends.
        yield return new WaitForSeconds(GameObject.Find("ButtonClickingSound").GetComponent<AudioSource>().clip.length);

        SceneManager.LoadScene("Office Scene");
    }

    public void ClickMainMenu()
    {
        StartCoroutine(DelayClickMainMenu());
    }

    IEnumerator DelayClickMainMenu()
    {
        GameObject.Find("ButtonClickingSound").GetComponent<AudioSource>().Play();

        yield return new WaitForSeconds(GameObject.Find("ButtonClickingSound").GetComponent<AudioSource>().clip.length);

        SceneManager.LoadScene("MainMenu");
    }
}
