/// <summary>
/// Fields that every question file shares; each file's list holds its own subclass.
/// </summary>
[System.Serializable]
public class LoadedQuestion
{
    public string type;
    public string category;
    public string answerType;
    public string uuid;
}

[System.Serializable]
public class QuestionList<T>
{
    public T[] questions;
}
