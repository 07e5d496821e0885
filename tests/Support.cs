// Test support: tests share the game's statics and the one engine, so they run one at a time.
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]
