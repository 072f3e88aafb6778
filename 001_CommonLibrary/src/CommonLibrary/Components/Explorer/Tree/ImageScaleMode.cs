/*
 * Ways to fit an image: clip, fit, scale down, scale up or always scale.
 */
namespace CommonLibrary.Components.Explorer.Tree
{
    public enum ImageScaleMode
    {
        Clip = 0,
        Fit = 1,
        ScaleDown = 2,
        ScaleUp = 3,
        AlwaysScale = 4
    }
}
