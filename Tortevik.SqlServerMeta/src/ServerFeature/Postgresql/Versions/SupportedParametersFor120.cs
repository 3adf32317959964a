using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    /// <summary>
    /// pg_dump options accepted by version 12: "-o" and "--oids" are dropped, and float-digit,
    /// conflict and rows-per-insert options are added.
    /// </summary>
    public class SupportedParametersFor120 : IPgDumpVersionFeatures
    {
        public IEnumerable<string> EnumerateParameters()
        {
            yield return "-Fc";
            yield return "-Fd";

            // ReSharper disable once StringLiteralTypo
            yield return "-a";
            yield return "--data-only";
            yield return "--section";

            // ReSharper disable once StringLiteralTypo
            yield return "-b";
            yield return "--blobs";

            // ReSharper disable once StringLiteralTypo
            yield return "--schema";

            // ReSharper disable once StringLiteralTypo
            yield return "--table";

            // ReSharper disable once StringLiteralTypo
            yield return "--schema-only";

            // ReSharper disable once StringLiteralTypo
            yield return "-B";

            // ReSharper disable once StringLiteralTypo
            yield return "--no-blobs";

            // ReSharper disable once StringLiteralTypo
            yield return "-c";
            yield return "--clean";
            yield return "--if-exists";

            // ReSharper disable once StringLiteralTypo
            yield return "-C";
            yield return "--create";
            yield return "--no-acl";

            // ReSharper disable once StringLiteralTypo
            yield return "-E";

            // ReSharper disable once StringLiteralTypo
            yield return "--encoding";

            // ReSharper disable once StringLiteralTypo
            yield return "-f";

            // ReSharper disable once StringLiteralTypo
            yield return "--file";

            // ReSharper disable once StringLiteralTypo
            yield return "-F";

            // ReSharper disable once StringLiteralTypo
            yield return "--format";

            // ReSharper disable once StringLiteralTypo
            yield return "-j";
            yield return "--jobs";
            yield return "--no-synchronized-snapshots";

            // ReSharper disable once StringLiteralTypo
            yield return "-n";

            // ReSharper disable once StringLiteralTypo
            yield return "-N";
            // "-o" and "--oids" are absent in this version, so GetUnsupportedParameters reports
            // them for version 12.
            yield return "--exclude-schema";

            // ReSharper disable once StringLiteralTypo
            yield return "-O";
            yield return "--no-owner";

            // ReSharper disable once StringLiteralTypo
            yield return "-R";
            yield return "--no-reconnect";

            // ReSharper disable once StringLiteralTypo
            yield return "-s";
            yield return "--exclude-table-data";

            // ReSharper disable once StringLiteralTypo
            yield return "-S";
            yield return "--superuser";
            yield return "--disable-triggers";

            // ReSharper disable once StringLiteralTypo
            yield return "-t";

            // ReSharper disable once StringLiteralTypo
            yield return "-T";
            yield return "--exclude-table";

            // ReSharper disable once StringLiteralTypo
            yield return "-v";
            yield return "--verbose";

            // ReSharper disable once StringLiteralTypo
            yield return "-V";
            yield return "--version";

            // ReSharper disable once StringLiteralTypo
            yield return "-x";
            yield return "--no-privileges";

            // ReSharper disable once StringLiteralTypo
            yield return "-Z";
            yield return "--compress";
            yield return "--binary-upgrade";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "--disable-dollar-quoting";
            yield return "--enable-row-security";
            // Added compared with version 11.
            yield return "--extra-float-digits";
            yield return "--inserts";
            yield return "--load-via-partition-root";
            yield return "--lock-wait-timeout";
            yield return "--no-comments";
            yield return "--no-publications";
            yield return "--no-security-labels";
            yield return "--no-subscriptions";
            yield return "--no-sync";
            yield return "--no-tablespaces";
            yield return "--no-unlogged-table-data";
            // Only meaningful together with insert-style output such as "--inserts".
            yield return "--on-conflict-do-nothing";
            // Added compared with version 11; it takes a row count.
            yield return "--rows-per-insert";
            yield return "--quote-all-identifiers";
            yield return "--serializable-deferrable";
            yield return "--snapshot";
            yield return "--strict-names";
            yield return "--use-set-session-authorization";

            // ReSharper disable once StringLiteralTypo
            yield return "-?";
            yield return "--help";

            // ReSharper disable once StringLiteralTypo
            yield return "-d";
            yield return "--dbname";

            // ReSharper disable once StringLiteralTypo
            yield return "-h";
            yield return "--host";

            // ReSharper disable once StringLiteralTypo
            yield return "-p";
            yield return "--port";

            // ReSharper disable once StringLiteralTypo
            yield return "-U";
            yield return "--username";

            // ReSharper disable once StringLiteralTypo
            yield return "-w";
            yield return "--no-password";

            // ReSharper disable once StringLiteralTypo
            yield return "-W";
            yield return "--password";
            yield return "--role";
        }
    }
}
