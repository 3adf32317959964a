/*
 * Lists the pg_dump options for 9.1 through IPgDumpVersionFeatures, as 69 fixed strings. Unlike
 * every other list it has no joined format token such as -Ft or -Fc, and it adds
 * --no-security-labels, --no-unlogged-table-data, --quote-all-identifiers and
 * --serializable-deferrable.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor91:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator method: yields run lazily in source order, and each enumeration restarts at -a.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // The first token is -a, not a format token; -F and --format are still listed below.
            yield return "-a";
            yield return "--data-only";
            yield return "-b";
            yield return "--blobs";
            yield return "--schema";
            yield return "--table";
            yield return "-c";
            yield return "--clean";
            yield return "-C";
            yield return "--create";
            yield return "-E";
            yield return "--encoding";
            yield return "-f";
            yield return "--file";
            yield return "-F";
            yield return "--format";
            // -i and --ignore-version remain in this list and through 9.4; the 9.5 list drops
            // them.
            yield return "-i";
            yield return "--ignore-version";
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
            yield return "-t";
            yield return "-T";
            yield return "--exclude-table";
            yield return "-v";
            yield return "--verbose";
            yield return "-V";
            yield return "--version";
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "-Z";
            yield return "--compress";
            yield return "--binary-upgrade";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            // From --disable-dollar-quoting to --use-set-session-authorization, the long-only
            // options run in alphabetical order, and new names fit into that run.
            yield return "--disable-dollar-quoting";
            yield return "--disable-triggers";
            yield return "--inserts";
            yield return "--lock-wait-timeout";
            // The options first listed here stay in the 9.3 to 9.6 lists.
            yield return "--no-security-labels";
            yield return "--no-tablespaces";
            yield return "--no-unlogged-table-data";
            yield return "--quote-all-identifiers";
            yield return "--serializable-deferrable";
            yield return "--use-set-session-authorization";
            yield return "-?";
            yield return "--help";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            // -U with --username, -w with --no-password and -W with --password keep the 8.4
            // layout; --role has no short form.
            yield return "-U";
            yield return "--username";
            yield return "-w";
            yield return "--no-password";
            yield return "-W";
            yield return "--password";
            yield return "--role";
        }
    }
}
