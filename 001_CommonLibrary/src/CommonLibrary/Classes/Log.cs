namespace CommonLibrary.Classes
{
    /// <summary>
    /// LogLibrary.Log under the name the CommonLibrary.Classes users write.
    /// </summary>
    public class Log : global::LogLibrary.Log
    {
    }
}
