/*
 * Fixed application facts: a 14-day trial, a web log flag that is always true, and the stage for
 * each ApplicationType. Both known types map to Release, and any other value throws
 * ApplicationException.
 */
using System;

namespace Net.Tortevik.PRINORA.Defs.Def
{
    public static class AboutApp
    {
        public const int TrialDays = 14;

        public static bool IsWebLogEnabled => true;

        public static Stage GetAppStage(ApplicationType applicationType)
        {
            switch (applicationType)
            {
                case ApplicationType.SqlBak:
                    return Stage.Release;
                case ApplicationType.Prinora:
                    return Stage.Release;
                default:
                    throw new ApplicationException($"Unknown application type. {nameof(ApplicationType)}: {applicationType}");
            }
        }
    }
}
