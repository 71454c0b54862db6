/*
 * Forwards a click to TrueFalseController.Correct or Wrong by the flag set in SetCorrect, using a
 * controller assigned in the Inspector or through SetTrueFalseController.
 */
using UnityEngine;

public class TrueFalseButton : MonoBehaviour {
  private bool isCorrect;
  public TrueFalseController trueFalseController;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void SetCorrect(bool correct) {
    isCorrect = correct;
  }

  public void SetTrueFalseController(TrueFalseController controller) {
    trueFalseController = controller;
  }

  public void HandleClick() {
    if (isCorrect) {
      trueFalseController.Correct();
    } else {
      trueFalseController.Wrong();
    }
  }

	
}
