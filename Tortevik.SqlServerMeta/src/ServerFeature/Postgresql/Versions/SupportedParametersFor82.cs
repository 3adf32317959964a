/*
 * Lists the pg_dump options for 8.2 through IPgDumpVersionFeatures, as 56 fixed strings. It brings
 * back -b and --blobs, adds the exclusion options -N, --exclude-schema, -T and --exclude-table,
 * and drops -X.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor82:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Each enumeration runs the iterator from the start, yielding the same 56 tokens in the
        /// same order.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            yield return "-Ft";
            yield return "-a";
            yield return "--data-only";
            yield return "-b";
            yield return "--blobs";
            // --schema and --table are listed right after --blobs rather than beside -n and -t, so
            // neighbouring strings are not always a short option and its long form.
            yield return "--schema";
            yield return "--table";
            yield return "-c";
            yield return "--clean";
            yield return "-C";
            yield return "--create";
            yield return "-d";
            yield return "--inserts";
            yield return "-D";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "-E";
            yield return "--encoding";
            yield return "-f";
            yield return "--file";
            yield return "-F";
            yield return "--format";
            yield return "-i";
            yield return "--ignore-version";
            // -n is followed by -N and --exclude-schema; the long form --schema is the one listed
            // above.
            yield return "-n";
            yield return "-N";
            yield return "--exclude-schema";
            yield return "-o";
            yield return "--oids";
            yield return "-O";
            yield return "--no-owner";
            yield return "-R";
            yield return "--no-reconnect";
            yield return "-s";
            yield return "--schema-only";
            yield return "-S";
            yield return "--superuser";
            // Same arrangement for tables: -t, then -T with --exclude-table.
            yield return "-t";
            yield return "-T";
            yield return "--exclude-table";
            yield return "-v";
            yield return "--verbose";
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "--disable-dollar-quoting";
            yield return "--disable-triggers";
            yield return "--use-set-session-authorization";
            yield return "-Z";
            yield return "--compress";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            yield return "-U";
            yield return "-W";
        }
    }
}
