[System.Serializable]
public class TextABCDQuestionList : QuestionList<TextABCDQuestion>
{
}

[System.Serializable]
public class TextABCDQuestion : LoadedQuestion
{
    public string question;
    public ABCDAnswer answer;
}

/// <summary>
/// correctAnswer is the text of the right one of answers.
/// </summary>
[System.Serializable]
public class ABCDAnswer
{
    public string[] answers;
    public string correctAnswer;
}
