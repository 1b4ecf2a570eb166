/*
 * Maps a field name to the NavObjectFieldIds member whose StringValue attribute holds that exact
 * text. Each member is checked in turn with ordinal, case-sensitive string equality. Text that
 * matches none of them ends in a plain Exception. The enum lists thirteen object fields numbered 1
 * to 13, and each one is tagged with its own name as its string value.
 */
using System;
using selsanex.NavObjectEditorLibrary.Overrides;

namespace selsanex.NavObjectEditorLibrary.NavObjectClasses
{
    public static class NavObjectFieldIdsClass
    {
        /// <summary>
        /// Example: "Caption" returns Caption, but "caption" or "Caption " matches nothing and
        /// throws. All thirteen strings differ, so the order of the checks does not change the
        /// result.
        /// </summary>
        public static NavObjectFieldIds GetNavObjectFieldId(string stringIdName)
        {
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.BlobReference)) return NavObjectFieldIds.BlobReference;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.BlobSize)) return NavObjectFieldIds.BlobSize;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Caption)) return NavObjectFieldIds.Caption;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.CompanyName)) return NavObjectFieldIds.CompanyName;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Compiled)) return NavObjectFieldIds.Compiled;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Date)) return NavObjectFieldIds.Date;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.DbmTableNo)) return NavObjectFieldIds.DbmTableNo;
            if( stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.ID)) return NavObjectFieldIds.ID;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Modified)) return NavObjectFieldIds.Modified;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Name)) return NavObjectFieldIds.Name;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Time)) return NavObjectFieldIds.Time;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.Type)) return NavObjectFieldIds.Type;
            if (stringIdName == EnumOverides.GetStringValue(NavObjectFieldIds.VersionList)) return NavObjectFieldIds.VersionList;
            // No default member is returned, so callers must catch Exception to handle an unknown
            // name.
            throw new Exception(" GetNavObjectFieldId: Checked parameter invalid");
        }

        /// <summary>
        /// A new member needs both a StringValue attribute and a matching check in
        /// GetNavObjectFieldId. Without the check, its name throws there.
        /// </summary>
        public enum NavObjectFieldIds
        {
            [HelperClasses.StringValue("Type")] Type = 1,
            [HelperClasses.StringValue("CompanyName")] CompanyName = 2,
            [HelperClasses.StringValue("ID")] ID = 3,
            [HelperClasses.StringValue("Name")] Name = 4,
            [HelperClasses.StringValue("Modified")] Modified = 5,
            [HelperClasses.StringValue("Compiled")] Compiled = 6,
            [HelperClasses.StringValue("BlobReference")] BlobReference = 7,
            [HelperClasses.StringValue("BlobSize")] BlobSize = 8,
            [HelperClasses.StringValue("DbmTableNo")] DbmTableNo = 9,
            [HelperClasses.StringValue("Date")] Date = 10,
            [HelperClasses.StringValue("Time")] Time = 11,
            [HelperClasses.StringValue("VersionList")] VersionList = 12,
            [HelperClasses.StringValue("Caption")] Caption = 13
        }
    }
}
