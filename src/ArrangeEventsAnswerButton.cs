/*
 * Lets the player drag an answer label and drop it onto a slot, keeping a two-way link between the
 * label and the slot it occupies. Pressing enlarges the label, brings it to the front and releases
 * any slot it held. Releasing shrinks it back and passes it to
 * ArrangeEventsController.DropAnswerButton. FillAnswerPlace records a slot from outside, and
 * Unfill clears both sides of the link and nudges the label away from its previous spot.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ArrangeEventsAnswerButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler {
  public ArrangeEventsController controller;
  public Text answerText;
  /// <summary>
  /// Slot this label currently sits in, or null when it is loose; OnPointerDown and Unfill clear
  /// the slot's side of the link as well.
  /// </summary>
  private GameObject answerPlaceFilled;
  
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Setup(int buttonIndex, string answer) {
    answerText.text = answer;
    ResetButton(buttonIndex);
  }

  private void ResetButton(int buttonIndex) {
    Unfill();
    // Runs after Unfill, so Unfill's (150, -50) nudge is overwritten; labels stack 140 units
    // apart, so index 2 lands at (0, -280).
    GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -140 * buttonIndex);
  }

  public void OnDrag(PointerEventData eventData) {
      this.GetComponent<RectTransform>().anchoredPosition += eventData.delta;
  }

  public void OnPointerDown(PointerEventData eventData) {
    transform.SetAsLastSibling();
    // Picking up a placed label frees its slot at once, so the slot no longer points at a label
    // that is being dragged.
    if (answerPlaceFilled != null) {
        this.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 120);
        this.GetComponentInChildren<Text>().fontSize = 20;
        answerPlaceFilled.GetComponent<ArrangeEventsAnswerPlace>().Unfill();
        answerPlaceFilled = null;
    }
    // Pressed size is 1.1 times the resting 320x120, with the font scaled the same way from 20 to
    // 22.
    this.GetComponent<RectTransform>().sizeDelta = new Vector2(352, 132);
    this.GetComponentInChildren<Text>().fontSize = 22;
  }

  public void OnPointerUp(PointerEventData eventData) {
    this.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 120);
    this.GetComponentInChildren<Text>().fontSize = 20;
    controller.DropAnswerButton(this.gameObject);
  }

  public void FillAnswerPlace(GameObject answerPlace) {
    answerPlaceFilled = answerPlace;
    // Placed labels move to the back so loose or dragged labels draw over them.
    transform.SetAsFirstSibling();
    this.GetComponent<RectTransform>().sizeDelta = new Vector2(300, 100);
    this.GetComponentInChildren<Text>().fontSize = 16;
  }

  public void Unfill() {
      if (answerPlaceFilled != null) {
        answerPlaceFilled.GetComponent<ArrangeEventsAnswerPlace>().Unfill();
        answerPlaceFilled = null;
      }
    transform.SetAsLastSibling();
    // The offset is relative to the current position, so a freed label shifts right and down from
    // where it sat.
    this.GetComponent<RectTransform>().anchoredPosition += new Vector2(150, -50);
    this.GetComponent<RectTransform>().sizeDelta = new Vector2(320, 120);
    this.GetComponentInChildren<Text>().fontSize = 20;
  }

  public string GetAnswerText() {
    return answerText.text;
  }


}
