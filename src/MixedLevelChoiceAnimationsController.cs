/*
 * Coroutines that time the animations of the level-choice screen; the controller starts them and
 * yields on them so it can switch screens only after they end. Each one plays named Animator
 * states on the heading, logo and level buttons, with short pauses between buttons for a staggered
 * look.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MixedLevelChoiceAnimationsController : MonoBehaviour {

    public GameObject LogoImage;
    public GameObject HeadingButtonContainer;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Every button is first put in its hidden state so none shows before its turn, and then they
    /// are revealed 0.1 s apart. With 4 buttons the reveal takes 0.4 s, plus a final 0.5 s wait.
    /// </summary>
    public IEnumerator FromCategoryChoice(List<GameObject> levelButtons)
    {
        HeadingButtonContainer.GetComponent<Animator>().Play("hb-show");
        for (int i = 0; i < levelButtons.Count; i++)
        {
            levelButtons[i].GetComponent<Animator>().Play("level-button-hidden");
        }
        for (int i = 0; i < levelButtons.Count; i++)
        {
            yield return new WaitForSeconds(0.1f);
            levelButtons[i].GetComponent<Animator>().Play("level-button-show");
        }
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Buttons hide 0.05 s apart, then the heading hides; the 0.5 s wait gives the last animation
    /// time before the caller deactivates the screen.
    /// </summary>
    public IEnumerator GoToCategoryChoice(List<GameObject> levelButtons)
    {
        for (int i = 0; i < levelButtons.Count; i++)
        {
            levelButtons[i].GetComponent<Animator>().Play("level-button-hide");
            yield return new WaitForSeconds(0.05f);
        }
        HeadingButtonContainer.GetComponent<Animator>().Play("hb-hide");

        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Same as GoToCategoryChoice, but the logo also shrinks first, before the game scene is
    /// loaded.
    /// </summary>
    public IEnumerator GoToGame(List<GameObject> levelButtons)
    {
        LogoImage.GetComponent<Animator>().Play("shrink");
        for (int i = 0; i < levelButtons.Count; i++)
        {
            levelButtons[i].GetComponent<Animator>().Play("level-button-hide");
            yield return new WaitForSeconds(0.05f);
        }
        HeadingButtonContainer.GetComponent<Animator>().Play("hb-hide");

        yield return new WaitForSeconds(0.5f);
    }
}
