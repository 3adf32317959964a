using System.Runtime.CompilerServices;

// The tests point the service addresses in ServiceDefs at the local stand-in.
[assembly: InternalsVisibleTo("CloudClients.Tests")]
