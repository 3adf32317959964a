/*
 * Int-backed data-contract list of character sets for a phpMyAdmin file; member names follow
 * common encoding names with underscores in place of hyphens. Values follow declaration order
 * starting at 0, and members serialize by name, so renaming one changes the wire form.
 */
using System.Runtime.Serialization;

namespace PRINORA.Channel.Contract.DataContract.JobInfo.BackupOption.PhpMyAdmin
{
    [DataContract]
    public enum PhpMyAdminFileCharSet
    {
        /// <summary>
        /// Value 0, so default(PhpMyAdminFileCharSet) is this member.
        /// </summary>
        [EnumMember]
        iso_8859_1,

        [EnumMember]
        iso_8859_2,

        [EnumMember]
        iso_8859_3,

        [EnumMember]
        iso_8859_4,

        [EnumMember]
        iso_8859_5,

        [EnumMember]
        iso_8859_6,

        [EnumMember]
        iso_8859_7,

        [EnumMember]
        iso_8859_8,

        [EnumMember]
        iso_8859_9,

        [EnumMember]
        iso_8859_10,

        [EnumMember]
        iso_8859_11,

        [EnumMember]
        iso_8859_12,

        [EnumMember]
        iso_8859_13,

        [EnumMember]
        iso_8859_14,

        [EnumMember]
        iso_8859_15,

        /// <summary>
        /// Windows code pages start at value 15, after the fifteen ISO 8859 members numbered 0 to
        /// 14.
        /// </summary>
        [EnumMember]
        windows_1250,

        [EnumMember]
        windows_1251,

        [EnumMember]
        windows_1252,

        [EnumMember]
        windows_1256,

        [EnumMember]
        windows_1257,

        [EnumMember]
        koi8_r,

        [EnumMember]
        big5,

        [EnumMember]
        gb2312,

        [EnumMember]
        utf_16,

        [EnumMember]
        utf_8,

        [EnumMember]
        utf_7,

        [EnumMember]
        x_user_defined,

        [EnumMember]
        euc_jp,

        [EnumMember]
        ks_c_5601_1987,

        [EnumMember]
        tis_620,

        /// <summary>
        /// SHIFT_JIS is the only upper-case member name and serializes exactly as spelled.
        /// </summary>
        [EnumMember]
        SHIFT_JIS
    }
}
