using Xunit;

// The engine stand-in keeps one world per process, as Unity does, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
