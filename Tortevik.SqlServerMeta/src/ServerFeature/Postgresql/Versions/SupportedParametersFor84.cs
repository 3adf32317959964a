/*
 * Lists the pg_dump options for 8.4 through IPgDumpVersionFeatures, as 62 fixed strings. It drops
 * -d and -D, keeping --inserts, --column-inserts and --attribute-inserts as long-only options, and
 * adds connection options such as --username, -w, --no-password, --password and --role.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor84:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator method: strings are yielded lazily in source order, and the sequence restarts
        /// on every enumeration.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // Tar format token with the value joined; -F and --format follow later as separate
            // entries.
            yield return "-Ft";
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
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "-Z";
            yield return "--compress";
            // From here to --no-tablespaces come options with no short form, including the newly
            // listed --binary-upgrade, --lock-wait-timeout and --no-tablespaces.
            yield return "--binary-upgrade";
            yield return "--inserts";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "--disable-dollar-quoting";
            yield return "--disable-triggers";
            yield return "--use-set-session-authorization";
            yield return "--lock-wait-timeout";
            yield return "--no-tablespaces";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            yield return "-U";
            yield return "--username";
            // -w and -W are distinct tokens, with --no-password following -w and --password
            // following -W, so a case-insensitive match would not tell them apart.
            yield return "-w";
            yield return "--no-password";
            yield return "-W";
            yield return "--password";
            yield return "--role";
        }
    }
}
