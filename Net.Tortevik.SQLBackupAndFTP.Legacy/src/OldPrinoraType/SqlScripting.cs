/*
 * Holds scripting limits as XML attributes; ScriptAlways is marked obsolete but is still read and
 * written under its attribute name.
 */
using System.Xml.Serialization;

namespace Net.Tortevik.SQLBackupAndFTP.Legacy.OldPrinoraType
{
    public class SqlScripting
    {
        [XmlAttribute("ScriptAlways")]
        [System.Obsolete("Obsolete by task #62039")]
        public bool ScriptAlways { get; set; }

        [XmlAttribute("MaxScriptSize")]
        public int MaxScriptSize { get; set; }
    }
}
