using Xunit;

// The studio's services are one per process, and its window needs the one display: tests run one
// at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
