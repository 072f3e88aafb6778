namespace CommonLibrary.Interfaces
{
    /// <summary>
    /// A file taken for copying: its name, folder, extension and length.
    /// </summary>
    public interface IFileRecodr
    {
        string Name { get; set; }
        string Path { get; set; }
        string Extension { get; set; }
        long Length { get; set; }
        string GetFullPath();
    }
}
