/*
 * A drop slot that holds at most one answer label; filling it plays the fill sound, or the unfill
 * sound and an eviction when a label was already there.
 */
using UnityEngine;

public class ArrangeEventsAnswerPlace : MonoBehaviour {
  public ArrangeEventsController controller;
  public AudioClip FillSound;
  public AudioClip UnfillSound;
  private GameObject answerButtonFilled;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void FillAnswerButton(GameObject answerButton) {
    if (answerButtonFilled != null) {
      GetComponent<AudioSource>().PlayOneShot(UnfillSound);
      // The evicted label's Unfill calls back into this slot's Unfill, clearing answerButtonFilled
      // before the next line assigns the new label.
      answerButtonFilled.GetComponent<ArrangeEventsAnswerButton>().Unfill();
    } else {
      GetComponent<AudioSource>().PlayOneShot(FillSound);
    }
    answerButtonFilled = answerButton;
  }

  public void Unfill() {
    answerButtonFilled = null;
  }

  public GameObject GetAnswerButtonFilled() {
    return answerButtonFilled;
  }
}
