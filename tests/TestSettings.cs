using Xunit;

// The program keeps its state in statics (AppContext, Context.ConsoleMode, the string table), so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
