using Xunit;

// The engine stand-in, the tweens, the singletons and the server stand-in are process-wide, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
