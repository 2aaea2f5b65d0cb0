namespace BelneMex.Resource
{
    /// <summary>
    /// One combo item: the stored Value and the Translated text shown for it.
    /// </summary>
    internal class ComboResource
    {
        private string pValue;
        private string pTranslated;

        public ComboResource(string value)
            : this(value, value)
        {
        }

        public ComboResource(string value, string translated)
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

        public override string ToString()
        {
            return pTranslated;
        }
    }
}
