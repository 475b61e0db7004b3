namespace Independentsoft.Office.Presentation
{
    /// <summary>
    /// Command types Call, Event and Verb, with None as value 3.
    /// </summary>
    public enum CommandType
    {
        Call,
        Event,
        Verb,
        None
    }
}
