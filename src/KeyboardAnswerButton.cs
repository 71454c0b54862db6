/*
 * One slot in the answer row of a letter keyboard, linked to the KeyboardAvailableButton whose
 * letter it shows. Clicking a filled slot sends the letter back to the keyboard and empties the
 * slot. A slot set as correct is made non-interactable and animated as correct, and ResetButton
 * undoes that.
 */
using UnityEngine;
using UnityEngine.UI;

public class KeyboardAnswerButton : MonoBehaviour {
  public Text buttonText;
  public AudioClip ClickSound;
  private KeyboardAvailableButton availableButton;
  private bool fillable;

  // Use this for initialization
  void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

  public void OnClick() {
    // Empty slots ignore clicks.
    if (availableButton != null) {
      GetComponent<AudioSource>().PlayOneShot(ClickSound);
      // A delay of 0 makes the key reappear immediately.
      availableButton.ResetButton(0f);
      DetachAvailableButton();
    }
  }

  public void DetachAvailableButton() {
    buttonText.text = string.Empty;
    availableButton = null;
  }

  public void SetAvailableButton(KeyboardAvailableButton availableButton) {
    this.availableButton = availableButton;
    this.buttonText.text = availableButton.buttonText.text;
  }

  /// <summary>
  /// Disabling the Button keeps a confirmed letter from being removed through OnClick.
  /// </summary>
  public void SetCorrectAvailableButton(KeyboardAvailableButton availableButton) {
    this.availableButton = availableButton;
    this.buttonText.text = availableButton.buttonText.text;
    this.gameObject.GetComponent<Button>().interactable = false;
    MarkAsCorrect();
  }

  public KeyboardAvailableButton GetAvailableButton() {
    return availableButton;
  }

  /// <summary>
  /// Re-enables interactability that SetCorrectAvailableButton turned off.
  /// </summary>
  public void ResetButton() {
    availableButton = null;
    buttonText.text = string.Empty;
    this.gameObject.GetComponent<Button>().interactable = true;
    GetComponent<Animator>().Play("reset");
  }

  public void MarkAsCorrect() {
    GetComponent<Animator>().Play("mark-correct");
  }

  public void MarkAsWrong() {
    GetComponent<Animator>().Play("mark-wrong");
  }

  public void SetFontSize(int size) {
    buttonText.fontSize = size;
  }

  /// <summary>
  /// The flag is only stored and reported by IsFillable; non-fillable slots are shown with the
  /// "transparent" state.
  /// </summary>
  public void SetFillable(bool fillable) {
    this.fillable = fillable;
    if (fillable) {
      GetComponent<Animator>().Play("reset");
    } else {
      GetComponent<Animator>().Play("transparent");
    }
  }

  public bool IsFillable() {
    return fillable;
  }

}
