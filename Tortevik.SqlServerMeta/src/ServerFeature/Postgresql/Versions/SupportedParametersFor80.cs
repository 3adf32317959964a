/*
 * Lists the pg_dump options for 8.0 through IPgDumpVersionFeatures. Its 51 strings are the same,
 * in the same order, as the 7.3 list, so a change meant for both must be made in both classes.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor80:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Lazy iterator; callers that need the tokens more than once can enumerate again and get
        /// the same order.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // Tar format token with the value attached; the 9.3 and later lists start with -Fc
            // instead.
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
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            // -X and --disable-dollar-quoting sit side by side here; the 8.2 list keeps the long
            // option but drops -X.
            yield return "-X";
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
