/*
 * A keyboard key showing one letter. A click hides it and passes it to
 * AnswerKeyboardController.FillNextAnswerButton, and ResetButton brings it back after an optional
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KeyboardAvailableButton : MonoBehaviour {
  public Text buttonText;
  public AudioClip ClickSound;
  private AnswerKeyboardController answerKeyboard;

  // Use this for initialization
  void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Setup(string letter) {
    buttonText.text = letter;
  }

  public void OnClick() {
    GetComponent<AudioSource>().PlayOneShot(ClickSound);
    HideButton();
    // answerKeyboard must already be set through SetAnswerKeyboard.
    answerKeyboard.FillNextAnswerButton(this);
  }

  public void HideButton() {
    GetComponent<Button>().interactable = false;
    Animator animator = GetComponent<Animator>();
    animator.Play("shrink");
  }

  public void SetAnswerKeyboard(AnswerKeyboardController answerKeyboard) {
    this.answerKeyboard = answerKeyboard;
  }

  public void ResetButton(float delay) {
    Animator animator = GetComponent<Animator>();
    animator.Play("not-visible");
    // The coroutine makes the key interactable before its delay, while it still shows the
    // not-visible state.
    StartCoroutine(ResetWithDelay(delay));
  }

  public IEnumerator ResetWithDelay(float delay) {
    GetComponent<Button>().interactable = true;
    yield return new WaitForSeconds(delay);
    Animator animator = GetComponent<Animator>();
    animator.Play("enlarge");
  }
}
