/*
 * An answer button for a four-choice question. Setup resets it to white, and a click colours it
 * green or red by its correct flag and reports the result to ABCDController.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextAnswerButton : MonoBehaviour {
  public Text buttonText;
  private bool isCorrect;
  private ABCDController abcdController;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Setup(string answer) {
    buttonText.text = answer;
    Color color = Color.white;
    GetComponent<Image>().color = color;
  }

  public void SetCorrect(bool correct) {
    isCorrect = correct;
  }

  public bool IsCorrect() {
    return isCorrect;
  }

  public void SetABCDController(ABCDController controller) {
    abcdController = controller;
  }

  /// <summary>
  /// abcdController must be set through SetABCDController first; the colour is applied after the
  /// controller call.
  /// </summary>
  public void HandleClick() {
    Color color = new Color();
    if (isCorrect) {
      ColorUtility.TryParseHtmlString("#48DB64", out color);
      abcdController.Correct();
    } else {
      ColorUtility.TryParseHtmlString("#e44646", out color);
      abcdController.Wrong();
    }
    GetComponent<Image>().color = color;
  }
}
