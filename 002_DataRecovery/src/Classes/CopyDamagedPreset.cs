/*
 * A named set of retry count, pause and skip-block count; ToString returns Name, so list controls
 * display it.
 */
namespace DataRecovery.Classes
{
    public class CopyDamagedPreset
    {
        public int SkipBlockCount { get; set; }

        public string Name { get; set; }

        public int Pause { get; set; }

        public int RetryCount { get; set; }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
