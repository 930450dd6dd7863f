/*
 * Keeps one extended field path for each Name, built once in a static dictionary from a hex
 * property tag and a MAPI type. FindPropertyPathByName returns that stored object itself rather
 * than a copy, so a caller that changes it changes the path for every later lookup.
 */
using System.Collections.Generic;
using ComEwsAdapter.ExchangeWebService;

namespace MsExchange.Ews
{
    /// <summary>
    /// The MAPI properties requested beside the standard fields: the tag and type of each, by name.
    /// </summary>
    internal static class ExtendedProperties
    {
        public enum Name
        {
            PR_ENTRY_ID,
            PR_CREATION_TIME,
            PR_LAST_MODIFICATION_TIME,
            PR_ATTR_HIDDEN,
            PR_ATTR_SYSTEM,
            PR_ATTR_READONLY,
            PR_MESSAGE_SIZE_EXTENDED
        }

        private static readonly Dictionary<Name, PathToExtendedFieldType> Paths = new Dictionary<Name, PathToExtendedFieldType>
        {
            { Name.PR_ENTRY_ID, Path("0x0FFF", MapiPropertyTypeType.Binary) },
            { Name.PR_CREATION_TIME, Path("0x3007", MapiPropertyTypeType.SystemTime) },
            { Name.PR_LAST_MODIFICATION_TIME, Path("0x3008", MapiPropertyTypeType.SystemTime) },
            { Name.PR_ATTR_HIDDEN, Path("0x10F4", MapiPropertyTypeType.Boolean) },
            { Name.PR_ATTR_SYSTEM, Path("0x10F5", MapiPropertyTypeType.Boolean) },
            { Name.PR_ATTR_READONLY, Path("0x10F6", MapiPropertyTypeType.Boolean) },
            { Name.PR_MESSAGE_SIZE_EXTENDED, Path("0x0E08", MapiPropertyTypeType.Long) }
        };

        /// <summary>
        /// A Name with no entry would throw KeyNotFoundException; each of the seven members
        /// currently has one.
        /// </summary>
        public static PathToExtendedFieldType FindPropertyPathByName(Name name) { return Paths[name]; }

        private static PathToExtendedFieldType Path(string tag, MapiPropertyTypeType type)
        {
            return new PathToExtendedFieldType() { PropertyTag = tag, PropertyType = type };
        }
    }
}
