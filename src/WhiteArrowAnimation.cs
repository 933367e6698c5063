/*
 * Cycles an arrow highlight through five sprites, showing each for 0.175 seconds, using a
 * coroutine that restarts itself after every step.
 */
using System.Collections;
using UnityEngine;

public class WhiteArrowAnimation : MonoBehaviour
{
    public GameObject[] arrowSprite;
    private int i;

    private void Start()
    {
        this.StartCoroutine(this.PlayAnimation());
    }

    private void Update()
    {
    }

    private IEnumerator PlayAnimation()
    {
        // i runs from 0 to 5; at 5 it wraps to 0 and the first sprite is shown again, so
        // arrowSprite needs at least five entries.
        if (i > 4)
        {
            i = 0;
            arrowSprite[i].SetActive(true);
        }
        yield return new WaitForSeconds(0.175f);
        arrowSprite[i].SetActive(false);
        if (i < 4)
        {
            arrowSprite[i + 1].SetActive(true);
        }
        i++;
        this.StartCoroutine(this.PlayAnimation());
    }

}
