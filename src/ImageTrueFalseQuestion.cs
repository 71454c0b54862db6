/// <summary>
/// A true/false question with an image, loaded as a question list.
/// </summary>
[System.Serializable]
public class ImageTrueFalseQuestionList : QuestionList<ImageTrueFalseQuestion>
{
}

[System.Serializable]
public class ImageTrueFalseQuestion : TextTrueFalseQuestion
{
    public string image;
}
