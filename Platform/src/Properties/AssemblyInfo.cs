using System.Runtime.CompilerServices;

// The test project drives the platform save/load helpers (internal) against the platform stand-in.
[assembly: InternalsVisibleTo("WoodConnections.Tests")]
