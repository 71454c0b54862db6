[System.Serializable]
public class ImageTextABCDQuestionList : QuestionList<ImageTextABCDQuestion>
{
}

/// <summary>
/// image is a Resources path to a sprite.
/// </summary>
[System.Serializable]
public class ImageTextABCDQuestion : TextABCDQuestion
{
    public string image;
}
