/*
 * Numeric codes for exception categories and details, and an exception type for this plugin that
 * carries a fixed plugin identifier.
 */
using System;
using System.Linq;
using PluginCbMpp;

namespace MPP
{
    /// <summary>
    /// Category values are explicit and grouped by range: 0–1 for settings, 10–14 for equipment and
    /// the card manager, and 20 for serial numbers. A new entry needs an unused number.
    /// </summary>
    enum ExceptionCategory
    {
        // permanent settings (startup only)
        CONFIG = 0,

        // package creation settings
        COMMAND = 1,

        // equipment
        READ_PARAM = 10,
        WRITE_PARAM = 11,
        FLAG_STATUS = 12,
        EXEC_COMMAND = 13,

        // card manager
        CARD_MANAGER = 14,

        // serial number logic
        SN = 20,

    }

    /// <summary>
    /// Detail values are also explicit, in the bands 0–1, 21–29 and 40–41, so their numbers stay
    /// stable when entries are added.
    /// </summary>
    enum ExceptionDetail
    {
        SMALL_LOOP_VALUE = 0,
        REPEATED_ID = 1,

        PARAMETER_READ_ERROR = 21,
        NO_RETURN = 22,                       
        NOT_VALID_RETURN = 23,
        INVALID_RETURN_VALUE = 24,
        INVALID_STATUS_VALUE = 25,
        RETURN_ERROR = 26,
        CHECKSUM_ERROR = 27,
        BAD_RESPONSE = 28,
        UNKNOWN_CARD = 29,

        GET_SN_ERROR = 40,
        SET_SN_ERROR = 41,
    }

    class MPPException : Exception
    {
        /// <summary>
        /// Identification in exception from service
        /// </summary>
        protected string pluginId { get { return "CbMpp"; } }

        public MPPException(ExceptionCategory category, ExceptionDetail details) : base()
        {
        }

        public MPPException(ExceptionCategory category, ExceptionDetail details, string detailsFeaturesMsg) : base()
        {
        }
    }
}
