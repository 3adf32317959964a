/*
 * Lists the pg_dump options for 7.4 as 50 literal strings through IPgDumpVersionFeatures. It
 * matches the 7.3 list, except that --disable-dollar-quoting is absent and --disable-triggers
 * comes after --use-set-session-authorization.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor74:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator method: each enumeration replays the same yields from the top, and nothing is
        /// stored between calls.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // Format appears twice: as the joined tar token -Ft, and as the bare -F and --format
            // options.
            yield return "-Ft";
            yield return "-a";
            yield return "--data-only";
            yield return "-b";
            yield return "--blobs";
            yield return "-c";
            yield return "--clean";
            yield return "-C";
            yield return "--create";
            yield return "-d";
            yield return "--inserts";
            // -D is followed by two long forms, --column-inserts and --attribute-inserts.
            yield return "-D";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "-f";
            yield return "--file";
            yield return "-F";
            yield return "--format";
            yield return "-i";
            yield return "--ignore-version";
            yield return "-n";
            yield return "--schema";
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
            yield return "-t";
            yield return "--table";
            yield return "-v";
            yield return "--verbose";
            // -x likewise has two long forms, --no-privileges and --no-acl.
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "-X";
            yield return "--use-set-session-authorization";
            yield return "--disable-triggers";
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
