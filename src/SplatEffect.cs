using System.Collections;
using UnityEngine;

/// <summary>
/// Waits inactive under the sneeze ball; Splat shows it for its time before the ball returns
/// control.
/// </summary>
public class SplatEffect : MonoBehaviour
{
    public float time = 0.5f;

    public IEnumerator Splat()
    {
        gameObject.SetActive(true);
        yield return new WaitForSeconds(time);
    }
}
