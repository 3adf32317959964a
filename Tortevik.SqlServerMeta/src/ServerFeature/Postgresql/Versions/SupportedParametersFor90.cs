/*
 * Lists the pg_dump options for 9.0 through IPgDumpVersionFeatures, as 66 fixed strings. It is the
 * 8.4 list plus -V, --version, -? and --help, each pair inserted in the middle rather than at the
 * end.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor90:IPgDumpVersionFeatures
    {
        /// <summary>
        /// Iterator: enumerating yields the 66 tokens one at a time in source order, and a second
        /// enumeration repeats them from the top.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // This is the last list to open with the tar token -Ft; the 9.1 list has none, and
            // later ones open with -Fc.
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
            // -V and --version are new here, placed after --verbose; a case-insensitive match
            // would confuse -V with -v.
            yield return "-V";
            yield return "--version";
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "-Z";
            yield return "--compress";
            yield return "--binary-upgrade";
            yield return "--inserts";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "--disable-dollar-quoting";
            yield return "--disable-triggers";
            yield return "--use-set-session-authorization";
            yield return "--lock-wait-timeout";
            yield return "--no-tablespaces";
            // -? and --help are new in this list; -? holds a regex metacharacter, so a pattern
            // built from these tokens would need it escaped.
            yield return "-?";
            yield return "--help";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            yield return "-U";
            yield return "--username";
            // -w with --no-password and -W with --password carry over from 8.4.
            yield return "-w";
            yield return "--no-password";
            yield return "-W";
            yield return "--password";
            yield return "--role";
        }
    }
}
