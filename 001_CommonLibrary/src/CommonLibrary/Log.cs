namespace CommonLibrary
{
    /// <summary>
    /// LogLibrary.Log under the name the CommonLibrary namespace users write.
    /// </summary>
    public class Log : global::LogLibrary.Log
    {
    }
}
