using System;
using System.Data;
using ManagedFramework.ConfigurationSystem;

namespace ManagedFramework.Sys.DataTypes
{
    /// <summary>
    /// A configuration field: its type, who may see and change it, and its legal-metrology flags.
    /// </summary>
    public class CbDataColumn : DataColumn
    {
        private CommonType pType;
        private AccessLevelEnum pAccessLevel;
        private DisplayLevelEnum pDisplayLevel;

        public CbDataColumn(string name, Type dataType, CommonType type, AccessLevelEnum accessLevel, DisplayLevelEnum displayLevel)
            : base(name, dataType)
        {
            pType = type;
            pAccessLevel = accessLevel;
            pDisplayLevel = displayLevel;
        }

        public CommonType Type
        {
            get { return pType; }
        }

        public AccessLevelEnum AccessLevel
        {
            get { return pAccessLevel; }
        }

        public DisplayLevelEnum DisplayLevel
        {
            get { return pDisplayLevel; }
        }

        public bool IsMetro { get; set; }

        public bool IsOIML { get; set; }

        public bool IsEN45 { get; set; }

        public bool IsNTEP { get; set; }

        /// <summary>
        /// A legal-for-trade parameter, under one of the metrology rules.
        /// </summary>
        public bool IsLegal
        {
            get { return IsMetro || IsOIML || IsEN45 || IsNTEP; }
        }
    }
}
