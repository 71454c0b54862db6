/*
 * Plays the show or hide states of the play and rate containers together; each coroutine's wait
 * (0.5 s to show, 0.8 s to hide) sets how long a yielding caller pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuAnimationsController : MonoBehaviour {
  public GameObject PlayContainer;
  public GameObject RateMoreContainer;

	// Use this for initialization
	void Start () {
		
	}

  // Update is called once per frame
  void Update() {

  }

  public IEnumerator ShowButtons() {
    PlayContainer.GetComponent<Animator>().Play("play-show");
    RateMoreContainer.GetComponent<Animator>().Play("rate-more-show");
    yield return new WaitForSeconds(0.5f);
  }

  public IEnumerator HideButtons() {
    PlayContainer.GetComponent<Animator>().Play("play-hide");
    RateMoreContainer.GetComponent<Animator>().Play("rate-more-hide");
    yield return new WaitForSeconds(0.8f);
  }
}
