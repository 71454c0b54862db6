[System.Serializable]
public class ImageGuessQuestionList : QuestionList<ImageGuessQuestion>
{
}

[System.Serializable]
public class ImageGuessQuestion : LoadedQuestion
{
    public string question;
    public string image;
    public ImageGuessAnswer answer;
}

/// <summary>
/// correctAnswer is the word typed on the letter keyboard.
/// </summary>
[System.Serializable]
public class ImageGuessAnswer
{
    public string correctAnswer;
}
