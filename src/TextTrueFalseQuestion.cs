/// <summary>
/// A text true/false question and its list as loaded; the answer is a bool.
/// </summary>
[System.Serializable]
public class TextTrueFalseQuestionList : QuestionList<TextTrueFalseQuestion>
{
}

[System.Serializable]
public class TextTrueFalseQuestion : LoadedQuestion
{
    public string question;
    public TrueFalseAnswer answer;
}

[System.Serializable]
public class TrueFalseAnswer
{
    public bool correctAnswer;
}
