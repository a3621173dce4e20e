using Xunit;

// The device stand-in holds one Android host per process: the app's tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
