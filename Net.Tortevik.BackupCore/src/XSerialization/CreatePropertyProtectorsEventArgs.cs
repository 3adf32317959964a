/*
 * Event data through which a handler supplies extra property protector keys. Each
 * AddPropertyProtector call appends a prefix, IV and key entry to the list the event raiser passed
 * in, so the raiser reads the handler's additions from its own list after the event returns.
 */
using System;
using System.Collections.Generic;
// ReSharper disable MemberCanBeInternal

namespace Net.Tortevik.BackupCore.XSerialization
{
    /// <summary>
    /// Provides information to the event handler on new properties protector keys deserialization.
    /// </summary>
    public class CreatePropertyProtectorsEventArgs : EventArgs
    {
        /// <summary>
        /// Creates new instance of the <see cref="CreatePropertyProtectorsEventArgs"/> class.
        /// </summary>
        /// <param name="propertyProtectorKeyInfos">PropertyProtector Key Infos collection.</param>
        public CreatePropertyProtectorsEventArgs(List<PropertyProtectorKeyInfo> propertyProtectorKeyInfos)
        {
            // The list is kept by reference, not copied, so it must be non-null and owned by the
            // raiser.
            PropertyProtectorKeyInfos = propertyProtectorKeyInfos;
        }

        /// <summary>
        /// Gets the property protector key infos.
        /// </summary>
        /// <value>The property protector key infos.</value>
        protected List<PropertyProtectorKeyInfo> PropertyProtectorKeyInfos { get; private set; }

        /// <summary>
        /// Adds the property protector to current protectors collection.
        /// </summary>
        /// <param name="prefix">The prefix.</param>
        /// <param name="iv">The iv.</param>
        /// <param name="key">The key.</param>
        public void AddPropertyProtector(string prefix, byte[] iv, byte[] key)
        {
            // The arrays are stored as given, and duplicate prefixes are not checked here.
            PropertyProtectorKeyInfos.Add(new PropertyProtectorKeyInfo { Prefix = prefix, IV = iv, Key = key });
        }
    }
}
