/*
 * States of a work item: queued, executing, completed or aborted.
 */
namespace CommonLibrary.Components.Explorer.Threading
{
    public enum WorkItemStatus
    {
        Completed = 0,
        Queued = 1,
        Executing = 2,
        Aborted = 3
    }
}
