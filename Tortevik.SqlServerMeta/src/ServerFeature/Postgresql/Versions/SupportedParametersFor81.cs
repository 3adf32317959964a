/*
 * Lists the pg_dump options for 8.1 through IPgDumpVersionFeatures, as 51 fixed strings. Compared
 * with 8.0 it drops -b and --blobs and adds -E and --encoding, and the rest keeps the 8.0 order.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor81:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator: strings come out in source order, one per MoveNext, and a new enumeration
        /// restarts at the first.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // Tar format token; -F and --format also appear on their own further down.
            yield return "-Ft";
            yield return "-a";
            yield return "--data-only";
            yield return "-c";
            yield return "--clean";
            yield return "-C";
            yield return "--create";
            yield return "-d";
            yield return "--inserts";
            yield return "-D";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            // -E with --encoding first appears in this list and stays in every later one.
            yield return "-E";
            yield return "--encoding";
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
            // The 8.2 and later lists have no -X, but they keep the --disable-dollar-quoting that
            // follows it here.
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
