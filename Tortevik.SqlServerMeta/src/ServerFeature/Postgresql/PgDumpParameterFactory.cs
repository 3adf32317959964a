/*
 * Picks the pg_dump option set for a pg_dump version and works out which known options that
 * version lacks. EnumerateKnownVersions lists version and feature pairs in ascending order;
 * GetFeatures takes an exact match, else the nearest lower version, else the newest. Both public
 * methods go through GetFeatures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortevik.SqlServerMeta.ServerFeature.Postgresql.Versions;

namespace Tortevik.SqlServerMeta.ServerFeature.Postgresql
{
    public static class PgDumpParameterFactory
    {
        /// <summary>
        /// Order must stay ascending: Last() is taken as the newest and LastOrDefault with &lt; as
        /// the closest lower version.
        /// </summary>
        private static IEnumerable<(Version version, IPgDumpVersionFeatures features)> EnumerateKnownVersions()
        {

            yield return (new Version(7, 3), new SupportedParametersFor73());
            yield return (new Version(7, 4), new SupportedParametersFor74());
            yield return (new Version(8, 0), new SupportedParametersFor80());
            yield return (new Version(8, 1), new SupportedParametersFor81());
            yield return (new Version(8, 2), new SupportedParametersFor82());
            yield return (new Version(8, 3), new SupportedParametersFor83());
            yield return (new Version(8, 4), new SupportedParametersFor84());
            yield return (new Version(9, 0), new SupportedParametersFor90());
            yield return (new Version(9, 1), new SupportedParametersFor91());
            yield return (new Version(9, 2), new SupportedParametersFor92());
            yield return (new Version(9, 3), new SupportedParametersFor93());
            yield return (new Version(9, 4), new SupportedParametersFor94());
            yield return (new Version(9, 5), new SupportedParametersFor95());
            yield return (new Version(9, 6), new SupportedParametersFor96());
            yield return (new Version(10, 0), new SupportedParametersFor100());
            yield return (new Version(11, 0), new SupportedParametersFor110());
            yield return (new Version(12, 0), new SupportedParametersFor120());
        }

        private static IPgDumpVersionFeatures? GetFeatures(Version version)
        {
            // Null selects the newest entry; otherwise Version equality compares every component,
            // so 9.4.1 does not equal the 9.4 entry and falls through to the lower-version search.
            var winner = version == null
                ? EnumerateKnownVersions().Last()
                : EnumerateKnownVersions().FirstOrDefault(x => x.version == version);

            if (winner.version == null && winner.features == null)
            {
                // For 9.4.1 this picks 9.4, since 9.4 has no build part and sorts below; for 6.5
                // nothing is lower, so the newest, 12.0, is used.
                winner = EnumerateKnownVersions().LastOrDefault(x => x.version < version);
                if (winner.version == null && winner.features == null)
                {
                    winner = EnumerateKnownVersions().Last();
                }
            }


            return winner.features;

        }

        public static IEnumerable<string> EnumerateSupportedParameters(Version? pgDumpVersion)
        {
            return GetFeatures(pgDumpVersion).EnumerateParameters();
        }

        public static string[] GetUnsupportedParameters(Version? version)
        {
            var supportedParameters = EnumerateSupportedParameters(version);

            // Union of all versions' parameters minus the supported ones; for 12.0, -o and --oids
            // appear in the 10.0 list but not in 12.0's, so they are returned.
            return EnumerateKnownVersions().SelectMany(x => x.features.EnumerateParameters()).Distinct()
                .Where(s => supportedParameters.All(s1 => s1 != s)).ToArray();
        }
    }
}
