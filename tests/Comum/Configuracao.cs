using Xunit;

// Every test shares the store's static connection and the principal, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
