/*
 * Two immutable pairs that hold a printer setting's stored value and its display text:
 * PrinterDriver for the printer language and PrinterColor for the colour mode. The VAL_ constants
 * are the values a setting can store, read from the resource class, and Default names the one a
 * new printer starts with. A pair's value and text are set once in the constructor and can only be
 * read afterwards.
 */
namespace SyneRia.Configuration
{
    /// <summary>
    /// A printer language of a network printer: the value stored, and the text shown.
    /// </summary>
    public class PrinterDriver
    {
        /// <summary>
        /// Each constant is read from the resource class once, when the type is first used. The
        /// stored values therefore come from the resources and not from literals in code, and a
        /// saved setting matches a constant only while the resource text stays the same.
        /// </summary>
        public static readonly string VAL_CAN1 = Resource.Resource.val_Can1;
        public static readonly string VAL_CAN2 = Resource.Resource.val_Can2;
        public static readonly string VAL_CAN3 = Resource.Resource.val_Can3;
        public static readonly string VAL_HPPCL5 = Resource.Resource.val_HPPCL5;
        public static readonly string VAL_HPPCL3 = Resource.Resource.val_HPPCL3;
        public static readonly string VAL_AMT = Resource.Resource.val_Amt;
        public static readonly string VAL_EPS1 = Resource.Resource.val_Eps1;
        public static readonly string VAL_EPS2 = Resource.Resource.val_Eps2;
        public static readonly string VAL_EPS3 = Resource.Resource.val_Eps3;
        public static readonly string VAL_M1P = Resource.Resource.val_M1P;
        public static readonly string VAL_MP = Resource.Resource.val_MP;
        public static readonly string VAL_MTE = Resource.Resource.val_MTE;
        public static readonly string VAL_ON3 = Resource.Resource.val_ON3;
        public static readonly string VAL_ON4 = Resource.Resource.val_ON4;
        public static readonly string VAL_PJ1 = Resource.Resource.val_PJ1;
        public static readonly string VAL_PJ2 = Resource.Resource.val_PJ2;
        public static readonly string VAL_SPT = Resource.Resource.val_SPT;
        public static readonly string VAL_ZEB = Resource.Resource.val_Zeb;
        /// <summary>
        /// A new network printer speaks HP PCL5, the language of the plugin's net printer parser.
        /// </summary>
        public static readonly string Default = VAL_HPPCL5;

        /// <summary>
        /// The value is what a configuration row keeps, and the translated text is what a list
        /// shows for that value.
        /// </summary>
        private string pValue;
        private string pTranslated;

        /// <summary>
        /// Nothing is checked, so null or any text is accepted as either part of the pair.
        /// </summary>
        public PrinterDriver(string value, string translated)
        {
            pValue = value;
            pTranslated = translated;
        }

        public string Value
        {
            get { return pValue; }
        }

        public string Translated
        {
            get { return pTranslated; }
        }
    }

    /// <summary>
    /// A colour mode of a network printer: the value stored, and the text shown.
    /// </summary>
    public class PrinterColor
    {
        public static readonly string VAL_MONO = Resource.Resource.val_Mono;
        public static readonly string VAL_3COL = Resource.Resource.val_3Col;
        public static readonly string VAL_4COL = Resource.Resource.val_4Col;
        /// <summary>
        /// This must stay below VAL_MONO: static readonly fields are initialised in the order they
        /// are written, so moving it above would make Default read VAL_MONO while it is still null.
        /// </summary>
        public static readonly string Default = VAL_MONO;

        private string pValue;
        private string pTranslated;

        public PrinterColor(string value, string translated)
        {
            pValue = value;
            pTranslated = translated;
        }

        public string Value
        {
            get { return pValue; }
        }

        public string Translated
        {
            get { return pTranslated; }
        }
    }
}
