/*
 * Holds an answer's values by property name, which answer panels read with casts.
 */
using System.Collections.Generic;

public class Answer
{
    public Dictionary<string, object> properties;
}
