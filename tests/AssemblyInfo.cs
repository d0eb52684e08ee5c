using Xunit;

// The app's link binds fixed UDP ports on this machine: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
