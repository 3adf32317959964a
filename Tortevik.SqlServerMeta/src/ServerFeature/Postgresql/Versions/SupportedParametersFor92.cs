/*
 * Yields the pg_dump 9.2 option tokens as a fixed, stateless sequence of literal strings, one
 * entry per spelling. Each call to EnumerateParameters returns a new sequence, so callers may
 * enumerate it repeatedly and always get the same tokens in the same order. Like the 9.1 list, it
 * has no entry with a value attached to a flag.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    /// <summary>
    /// The pg_dump 9.2 option list. It is the 9.1 list plus "--exclude-table-data" and "--section".
    /// </summary>
    public class SupportedParametersFor92:IPgDumpVersionFeatures
    {
        /// <summary>
        /// This is a lazy iterator: the sequence is rebuilt each time it is enumerated.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // The list opens with "-a" because it has no joined "-Ft" token, so the format option
            // appears only as "-F" and "--format" further down.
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
            yield return "-V";
            yield return "--version";
            yield return "-x";
            yield return "--no-privileges";
            yield return "--no-acl";
            yield return "-Z";
            yield return "--compress";
            // From "--binary-upgrade" to "--use-set-session-authorization", every entry is a long
            // option with no short spelling. "--inserts" is among them, so there is no "-d" token
            // in this list.
            yield return "--binary-upgrade";
            yield return "--column-inserts";
            yield return "--attribute-inserts";
            yield return "--disable-dollar-quoting";
            yield return "--disable-triggers";
            // "--exclude-table-data" and "--section" are new in this version list.
            yield return "--exclude-table-data";
            yield return "--inserts";
            yield return "--lock-wait-timeout";
            yield return "--no-security-labels";
            yield return "--no-tablespaces";
            yield return "--no-unlogged-table-data";
            yield return "--quote-all-identifiers";
            // "--section" sits with the other long-only options and has no short spelling in this
            // list.
            yield return "--section";
            yield return "--serializable-deferrable";
            yield return "--use-set-session-authorization";
            // "-?" is yielded verbatim, question mark included, so any caller that builds patterns
            // or globs from these tokens must escape it.
            yield return "-?";
            yield return "--help";
            yield return "-h";
            yield return "--host";
            yield return "-p";
            yield return "--port";
            yield return "-U";
            yield return "--username";
            // Lower-case "-w" and upper-case "-W" are separate entries, so only exact,
            // case-sensitive comparison can tell them apart.
            yield return "-w";
            yield return "--no-password";
            yield return "-W";
            yield return "--password";
            // "--role" ends the sequence and, like "--section", has no short spelling.
            yield return "--role";
        }
    }
}
