using Xunit;

// The tests share Config's folders and the Windows Forms of one process: one class at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
