using Xunit;

// The clients' service addresses are static settings, so the test classes, each with its own
// stand-in, run one after the other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
