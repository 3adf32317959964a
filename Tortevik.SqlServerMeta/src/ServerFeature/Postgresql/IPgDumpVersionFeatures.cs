/*
 * Contract for listing the pg_dump command-line option tokens that one version accepts.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql
{
    public interface IPgDumpVersionFeatures
    {
        IEnumerable<string> EnumerateParameters();
    }
}
