/*
 * Carries a settable integer count and a list of text notes.
 */
using System.Collections.Generic;

namespace LormeVan.DeviceManager
{
    public sealed class FnCopyResult
    {
        public int Printed { get; set; }
        /// <summary>
        /// The list exists from construction; callers can change its contents but not replace it.
        /// </summary>
        public List<string> Notes { get; } = new List<string>();
    }
}
