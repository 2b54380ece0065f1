using Xunit;

// The tests share the database connections and the user data folder (XDG_CONFIG_HOME): they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
