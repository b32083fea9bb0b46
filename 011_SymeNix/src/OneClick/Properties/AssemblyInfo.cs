using System.Runtime.CompilerServices;

// The Excel test (tests/OneClickClient.Tests) calls DataAccess.ScriviExcel.
[assembly: InternalsVisibleTo("OneClickClient.Tests")]
