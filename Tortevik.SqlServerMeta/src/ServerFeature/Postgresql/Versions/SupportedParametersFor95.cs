/*
 * Lists the pg_dump options for 9.5 through IPgDumpVersionFeatures, as 79 fixed strings. Against
 * the 9.4 list it drops -i and --ignore-version and adds --enable-row-security and --snapshot, so
 * the count stays the same while the contents differ.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor95:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator method: tokens are produced on demand in source order, and the sequence
        /// restarts on each enumeration.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // Custom and directory format tokens, each with its format letter joined to -F.
            yield return "-Fc";
            yield return "-Fd";
            yield return "-a";
            yield return "--data-only";
            yield return "--section";
            yield return "-b";
            yield return "--blobs";
            yield return "--schema";
            yield return "--table";
            yield return "--schema-only";
            yield return "-c";
            yield return "--clean";
            yield return "--if-exists";
            yield return "-C";
            yield return "--create";
            yield return "-E";
            yield return "--encoding";
            yield return "-f";
            yield return "--file";
            // -F and --format come straight before -j here, since -i and --ignore-version are
            // gone.
            yield return "-F";
            yield return "--format";
            yield return "-j";
            yield return "--jobs";
            yield return "--no-synchronized-snapshots";
            yield return "-n";
            yield return "-N";
            yield return "--exclude-schema";
            yield return "-o";
            yield return "--oids";
            yield return "-O";
            yield return "--no-owner";
            yield return "-R";
            yield return "--no-reconnect";
            // -s is followed by --exclude-table-data, while --schema-only is listed near the top.
            yield return "-s";
            yield return "--exclude-table-data";
            yield return "-S";
            yield return "--superuser";
            yield return "--disable-triggers";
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
            yield return "--disable-dollar-quoting";
            // --enable-row-security is new, placed alphabetically between --disable-dollar-quoting
            // and --inserts.
            yield return "--enable-row-security";
            yield return "--inserts";
            yield return "--lock-wait-timeout";
            yield return "--no-security-labels";
            yield return "--no-tablespaces";
            yield return "--no-unlogged-table-data";
            yield return "--quote-all-identifiers";
            yield return "--serializable-deferrable";
            // --snapshot is new, sitting between --serializable-deferrable and
            // --use-set-session-authorization in the alphabetical run.
            yield return "--snapshot";
            yield return "--use-set-session-authorization";
            yield return "-?";
            yield return "--help";
            // -d pairs with --dbname, as in 9.3 and 9.4.
            yield return "-d";
            yield return "--dbname";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            yield return "-U";
            yield return "--username";
            // -w and -W differ only in case and name opposite options, --no-password and
            // --password.
            yield return "-w";
            yield return "--no-password";
            yield return "-W";
            yield return "--password";
            yield return "--role";
        }
    }
}
