using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Answer panel for arrange-events questions: four tiles in random order are dragged onto four
/// places, earliest first; the order is checked once every place holds a tile.
/// </summary>
public class ArrangeEventsController : MonoBehaviour {
  public GameplayMixedRoundController GameplayMixedRoundController;
  public ArrangeEventsAnswerButton[] AnswerButtons;
  public ArrangeEventsAnswerPlace[] AnswerPlaces;
  private string[] events;

  public void Setup(Question question) {
    events = new string[AnswerPlaces.Length];
    for (int i = 0; i < events.Length; i++) {
      events[i] = (string)question.answer.properties["event" + (i + 1)];
    }
    List<string> shuffled = new List<string>(events);
    GameplayMixedRoundController.Shuffle(shuffled);
    for (int i = 0; i < AnswerButtons.Length; i++) {
      AnswerButtons[i].Setup(i, shuffled[i]);
    }
  }

  /// <summary>
  /// The place whose rectangle holds the tile's position takes it; dropped elsewhere the tile stays
  /// where it is.
  /// </summary>
  public void DropAnswerButton(GameObject answerButton) {
    Vector2 position = answerButton.GetComponent<RectTransform>().anchoredPosition;
    foreach (ArrangeEventsAnswerPlace place in AnswerPlaces) {
      RectTransform placeRect = place.GetComponent<RectTransform>();
      Vector2 offset = position - placeRect.anchoredPosition;
      if (System.Math.Abs(offset.x) <= placeRect.sizeDelta.x / 2 && System.Math.Abs(offset.y) <= placeRect.sizeDelta.y / 2) {
        place.FillAnswerButton(answerButton);
        answerButton.GetComponent<ArrangeEventsAnswerButton>().FillAnswerPlace(place.gameObject);
        answerButton.GetComponent<RectTransform>().anchoredPosition = placeRect.anchoredPosition;
        CheckAnswer();
        return;
      }
    }
  }

  void CheckAnswer() {
    bool correct = true;
    for (int i = 0; i < AnswerPlaces.Length; i++) {
      GameObject answerButton = AnswerPlaces[i].GetAnswerButtonFilled();
      if (answerButton == null) {
        return;
      }
      correct &= answerButton.GetComponent<ArrangeEventsAnswerButton>().GetAnswerText().Equals(events[i]);
    }
    if (correct) {
      GameplayMixedRoundController.Correct();
    } else {
      GameplayMixedRoundController.Wrong();
    }
  }
}
