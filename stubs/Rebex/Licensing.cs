// Stand-in for the Rebex components (namespaces Rebex, Rebex.Security.Cryptography): the place
// the program puts its Rebex licence key, and the registration of the Ed25519 key algorithm.
// The work is handed on to SSH.NET, which reads Ed25519 keys itself and needs no key of its own.
using System;
using System.Collections.Generic;

namespace Rebex
{
    public static class Licensing
    {
        /// <summary>The component licence key the program sets at start-up; this stand-in only keeps it.</summary>
        public static string Key { get; set; }
    }
}

namespace Rebex.Security.Cryptography
{
    public static class AsymmetricKeyAlgorithm
    {
        private static readonly List<Func<string, object>> factories = new List<Func<string, object>>();

        /// <summary>Adds a factory of key algorithms by name. SSH.NET knows Ed25519 already, so nothing asks these.</summary>
        public static void Register(Func<string, object> createAlgorithm)
        {
            factories.Add(createAlgorithm);
        }
    }

    public class Ed25519
    {
        /// <summary>An Ed25519 algorithm for its names, null for any other.</summary>
        public static Ed25519 Create(string algorithmId)
        {
            return string.Equals(algorithmId, "ssh-ed25519", StringComparison.OrdinalIgnoreCase)
                || string.Equals(algorithmId, "Ed25519", StringComparison.OrdinalIgnoreCase) ? new Ed25519() : null;
        }
    }
}
