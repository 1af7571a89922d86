using Xunit;

// The host plays one device per process-wide UI thread: device tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
