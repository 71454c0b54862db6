/*
 * Coroutines that stage the category screen's entrance and exit by playing named Animator states
 * on a heading container and three category containers. Entrances show the heading first and then
 * the categories 0.1 s apart; exits hide them in the same order. Each coroutine ends only after
 * its final wait, so a caller that yields on it, as CategoryChoiceController does, resumes once
 * the animations have had time to play.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CategoryChoiceAnimationsController : MonoBehaviour {
  public GameObject HeadingButtonContainer;
  public GameObject Category1Container;
  public GameObject Category2Container;
  public GameObject Category3Container;

	// Use this for initialization
	void Start () {
		
	}

  // Update is called once per frame
  void Update() {

  }

  /// <summary>
  /// All three containers are snapped to not-visible first so they do not flash on screen before
  /// their show states start; the run takes 0.2 + 0.1 + 0.1 + 0.5 = 0.9 s.
  /// </summary>
  public IEnumerator FromMainMenu() {
    Category1Container.GetComponent<Animator>().Play("category-not-visible");
    Category2Container.GetComponent<Animator>().Play("category-not-visible");
    Category3Container.GetComponent<Animator>().Play("category-not-visible");
    HeadingButtonContainer.GetComponent<Animator>().Play("hb-show");
    yield return new WaitForSeconds(0.2f);
    Category1Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.1f);
    Category2Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.1f);
    Category3Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.5f);
  }

  /// <summary>
  /// Plays the same states with the same delays as FromMainMenu, also taking 0.9 s.
  /// </summary>
  public IEnumerator FromMixedLevelChoice() {
    Category1Container.GetComponent<Animator>().Play("category-not-visible");
    Category2Container.GetComponent<Animator>().Play("category-not-visible");
    Category3Container.GetComponent<Animator>().Play("category-not-visible");
    HeadingButtonContainer.GetComponent<Animator>().Play("hb-show");
    yield return new WaitForSeconds(0.2f);
    Category1Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.1f);
    Category2Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.1f);
    Category3Container.GetComponent<Animator>().Play("category-show");
    yield return new WaitForSeconds(0.5f);
  }

  /// <summary>
  /// The trailing 0.7 s keeps the coroutine alive after the last hide starts, so a caller yielding
  /// on it waits 1.0 s in total.
  /// </summary>
  public IEnumerator GoToMainMenu() {
    HeadingButtonContainer.GetComponent<Animator>().Play("hb-hide");
    yield return new WaitForSeconds(0.1f);
    Category1Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.1f);
    Category2Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.1f);
    Category3Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.7f);
  }

  /// <summary>
  /// Same states and timing as GoToMainMenu, 1.0 s in total.
  /// </summary>
  public IEnumerator GoToMixedLevelChoice() {
    HeadingButtonContainer.GetComponent<Animator>().Play("hb-hide");
    yield return new WaitForSeconds(0.1f);
    Category1Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.1f);
    Category2Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.1f);
    Category3Container.GetComponent<Animator>().Play("category-hide");
    yield return new WaitForSeconds(0.7f);
  }
}
