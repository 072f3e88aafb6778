namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// The double-buffered panel under the name the step designers use.
    /// </summary>
    public class ucBufferedPanel : CommonLibrary.Components.ucBufferedPanel
    {
    }
}
