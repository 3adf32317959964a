/*
 * Declares an empty class; its only member is a parameterless constructor.
 */
using Krypton.Toolkit;
using CylaRen.Models;
using CylaRen.Models.by_SchemsDoc;
using System.Windows.Forms;

namespace CylaRen.Methods
{
    public class ByNoProviderMethods
    {
        public ByNoProviderMethods() { }
    }
}
