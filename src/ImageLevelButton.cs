using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Image-question level button; the question's "image" property is a Resources path to a sprite.
/// </summary>
public class ImageLevelButton : MonoBehaviour {
  public Image buttonImage;
  private Question question;


	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

  public void Setup(Question q) {
    this.question = q;
    Sprite imageSprite = Resources.Load<Sprite>((string)this.question.properties["image"]);
    buttonImage.sprite = imageSprite;
  }

  public void OnClick() {
  }
}
