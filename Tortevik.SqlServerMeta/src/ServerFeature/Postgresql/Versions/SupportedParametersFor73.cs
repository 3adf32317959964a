/*
 * Lists the pg_dump options for 7.3 as literal strings, through the single IPgDumpVersionFeatures
 * method. Short options are mostly followed by their long forms, and the 51 strings are fixed, so
 * enumerating twice gives the same sequence.
 */
using System.Collections.Generic;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions
{
    public class SupportedParametersFor73:IPgDumpVersionFeatures
    {
        /// <summary>
        /// C# iterator: strings are produced lazily in source order, and each enumeration starts
        /// again from the first yield.
        /// </summary>
        public IEnumerable<string> EnumerateParameters()
        {
            // -Ft is the tar format with its value joined to the flag, one token separate from -F
            // and --format below.
            yield return "-Ft";
            yield return "-a";
            yield return "--data-only";
            yield return "-b";
            yield return "--blobs";
            yield return "-c";
            yield return "--clean";
            yield return "-C";
            yield return "--create";
            // In this list -d pairs with --inserts; the 9.3 and later lists use -d for --dbname.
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
            // -U and -W have no long forms here, while later lists add --username and --password.
            yield return "-U";
            yield return "-W";
        }
    }
}
