namespace CommonLibrary.Components.Steps
{
    /// <summary>
    /// The wrapping label under the name the step designers use.
    /// </summary>
    public class ucWrapLabel : CommonLibrary.Components.ucWrapLabel
    {
    }
}
