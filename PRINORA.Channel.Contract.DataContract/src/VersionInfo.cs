/*
 * Holds a four-part version number with value semantics: equality, hashing and ordering all use
 * the parts in the order major, minor, patch, revision. TakeFirstPosition walks two such sequences
 * side by side to find the first part where a condition holds, and every comparison operator calls
 * it with an inequality test and decides by the pair it returns. TryParse builds an instance from
 * dotted text, filling missing or unreadable parts with zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract
{
    [DataContract]
    public class VersionInfo
    {
        public VersionInfo()
        {
        }

        /// <summary>
        /// Sets all four parts; the parameterless constructor leaves each at zero.
        /// </summary>
        public VersionInfo(int majorVersion, int minorVersion, int patchVersion, int revisionVersion) : this()
        {
            MajorVersion = majorVersion;
            MinorVersion = minorVersion;
            PatchVersion = patchVersion;
            RevisionVersion = revisionVersion;
        }

        [DataMember]
        public int MajorVersion { get; set; }

        [DataMember]
        public int MinorVersion { get; set; }

        [DataMember]
        public int PatchVersion { get; set; }

        [DataMember]
        public int RevisionVersion { get; set; }

        public override string ToString()
        {
            return RevisionVersion == 0 ? 
                $"{MajorVersion}.{MinorVersion}.{PatchVersion}" : 
                $"{MajorVersion}.{MinorVersion}.{PatchVersion}.{RevisionVersion}";
        }

        /// <summary>
        /// The yield order is the comparison priority, so reordering these lines changes how
        /// versions sort.
        /// </summary>
        protected IEnumerable<int> EnumerateVersionNumbers()
        {
            yield return MajorVersion;
            yield return MinorVersion;
            yield return PatchVersion;
            yield return RevisionVersion;
        }

        protected static int TakeFirstPosition(VersionInfo v1, VersionInfo v2, Func<int, int, bool> condition, out int n1, out int n2)
        {
            int index = -1;
            n1 = n2 = 0;

            using (var v1I = v1.EnumerateVersionNumbers().GetEnumerator())
            using (var v2I = v2.EnumerateVersionNumbers().GetEnumerator())
            {
                int? p1 = v1I.MoveNext() ? v1I.Current : (int?)null;
                int? p2 = v2I.MoveNext() ? v2I.Current : (int?)null;
                // Ends when either sequence runs out; both yield four values, so there are at most
                // four rounds.
                for (int i = 0; p1 != null && p2 != null; ++i)
                {
                    if (condition(p1.Value, p2.Value))
                    {
                        index = i;
                        n1 = p1.Value;
                        n2 = p2.Value;
                        break;
                    }

                    p1 = v1I.MoveNext() ? v1I.Current : (int?)null;
                    p2 = v2I.MoveNext() ? v2I.Current : (int?)null;
                }
            }

            return index;
        }

        protected bool Equals(VersionInfo other)
        {
            var position = TakeFirstPosition(this, other, (n1, n2) => n1 != n2, out var a, out var b);

            return position == -1;
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            // Exact type match, so an instance of a derived type never equals a base instance with
            // the same numbers.
            if (obj.GetType() != this.GetType())
            {
                return false;
            }

            return this.Equals((VersionInfo)obj);
        }

        public override int GetHashCode()
        {
            // Unchecked lets the multiply wrap on overflow instead of throwing; all four parts
            // feed the hash, so equal versions hash alike.
            unchecked
            {
                // ReSharper disable NonReadonlyMemberInGetHashCode
                var hashCode = MajorVersion;
                hashCode = (hashCode * 397) ^ MinorVersion;
                hashCode = (hashCode * 397) ^ PatchVersion;
                hashCode = (hashCode * 397) ^ RevisionVersion;
                return hashCode;
            }
        }

        /// <summary>
        /// Returns false only for null, empty or all-dot text; any other text yields an instance
        /// and true, even when no part is a number.
        /// </summary>
        public static bool TryParse(string value, out VersionInfo versionInfo)
        {
            versionInfo = null;

            if (string.IsNullOrEmpty(value))
            {
                versionInfo = null;
                return false;
            }

            var versionStrings = value.Split('.')
                .Where(x => !string.IsNullOrEmpty(x))
                .Take(4)
                .ToArray();

            if (versionStrings.Length == 0)
            {
                versionInfo = null;
                return false;
            }

            string major = versionStrings.Length > 0 ? versionStrings[0] : string.Empty;
            string minor = versionStrings.Length > 1 ? versionStrings[1] : string.Empty;
            string patch = versionStrings.Length > 2 ? versionStrings[2] : string.Empty;
            string revision = versionStrings.Length > 3 ? versionStrings[3] : string.Empty;

            // A piece that is not an int, or a missing one given as an empty string, becomes 0, so
            // "2.x.7" parses to 2.0.7.0.
            if (!int.TryParse(major, out var maj))
            {
                maj = 0;
            }

            if (!int.TryParse(minor, out var min))
            {
                min = 0;
            }

            if (!int.TryParse(patch, out var pch))
            {
                pch = 0;
            }

            if (!int.TryParse(revision, out var rev))
            {
                rev = 0;
            }

            versionInfo = new VersionInfo
            {
                MajorVersion = maj,
                MinorVersion = min,
                PatchVersion = pch,
                RevisionVersion = rev
            };

            return true;
        }

        /// <summary>
        /// True for the same reference, including both null; false when just one is null; otherwise
        /// true only if all four parts match.
        /// </summary>
        public static bool operator ==(VersionInfo v1, VersionInfo v2)
        {
            bool b = ReferenceEquals(v1, v2);
            if (!b && !(v1 is null) && !(v2 is null))
            {
                b = TakeFirstPosition(v1, v2, (n1, n2) => n1 != n2, out var x, out var y) == -1;
            }

            return b;
        }

        public static bool operator !=(VersionInfo v1, VersionInfo v2)
        {
            return !(v1 == v2);
        }

        public static bool operator <(VersionInfo v1, VersionInfo v2)
        {
            bool b = false;
            // Same reference or a null side gives false, equal versions also give false, and
            // otherwise the first differing part decides: 1.2.5 < 1.3.0 is true because 2 < 3.
            if (!ReferenceEquals(v1, v2) && v1 != null && v2 != null)
            {
                if (TakeFirstPosition(v1, v2, (n1, n2) => n1 != n2, out var x, out var y) == -1)
                {
                    return false;
                }

                b = x < y;
            }

            return b;
        }

        /// <summary>
        /// Mirrors &lt;: false for the same reference, a null side or equal versions.
        /// </summary>
        public static bool operator >(VersionInfo v1, VersionInfo v2)
        {
            bool b = false;
            if (!ReferenceEquals(v1, v2) && v1 != null && v2 != null)
            {
                if (TakeFirstPosition(v1, v2, (n1, n2) => n1 != n2, out var x, out var y) == -1)
                {
                    return false;
                }

                b = x > y;
            }

            return b;
        }

        /// <summary>
        /// Unlike &lt;, two nulls give true here; one null still gives false, and equal versions
        /// give true before the first differing part decides.
        /// </summary>
        public static bool operator <=(VersionInfo v1, VersionInfo v2)
        {
            bool b = ReferenceEquals(v1, v2);
            if (!b && v1 != null && v2 != null)
            {
                if (TakeFirstPosition(v1, v2, (n1, n2) => n1 != n2, out var x, out var y) == -1)
                {
                    return true;
                }

                b = x <= y;
            }

            return b;
        }

        /// <summary>
        /// Mirrors &lt;=: true for the same reference or equal versions, false when just one side
        /// is null.
        /// </summary>
        public static bool operator >=(VersionInfo v1, VersionInfo v2)
        {
            bool b = ReferenceEquals(v1, v2);
            if (!b && v1 != null && v2 != null)
            {
                if (TakeFirstPosition(v1, v2, (n1, n2) => n1 != n2, out var x, out var y) == -1)
                {
                    return true;
                }

                b = x >= y;
            }

            return b;
        }
    }
}
