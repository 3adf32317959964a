/*
 * Describes how the client build runs on the local machine: its application type, display name,
 * fixed application GUID, service and event-log source names, local log and service flags, and
 * main executable file name. Names built from the product name are read from the resource class on
 * every access, so they follow whatever culture has been set on it.
 */
using System;
using Net.Tortevik.SqlBak.Provider.Business;
using Resources = PRINORA.Provider.WelroDor.Resources;


// ReSharper disable once CheckNamespace
namespace PRINORA.Provider.WelroDor.Business
{
    public class EnvironmentInfo : EnvironmentInfoBase
    {
        public EnvironmentInfo(IProductProvider productProvider)
            : base(productProvider)
        {
        }

        public override ApplicationType ApplicationType
        {
            get { return ApplicationType.Client; }
        }

        public override string AppName
        {
            get { return Resources.LocalStrings.ProductName; }
        }

        public override Guid AppGuid
        {
            // The GUID is parsed again on each read, so the literal must stay in a valid GUID
            // format or every access throws FormatException.
            get { return Guid.Parse("56C66705-6DBD-4F5C-9657-18D150B7CA73"); }
        }

        public override string NtServiceName
        {
            get { return Resources.LocalStrings.ProductName + " Client Service"; }
        }

        public override bool IsKeepLogLocal
        {
            get { return true; }
        }

        public override bool IsServiceLocal
        {
            get { return true; }
        }

        public override string MainApplicationFileName
        {
            get { return "PRINORA.Application.exe"; }
        }

        public override string EventLogSource
        {
            get { return Resources.LocalStrings.ProductName + " Client Service"; }
        }
    }
}
