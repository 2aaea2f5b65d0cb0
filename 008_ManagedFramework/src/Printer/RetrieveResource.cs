using ManagedFramework.Localization;

namespace ManagedFramework.Utility
{
    /// <summary>
    /// Resolves the resource names of a print layout to their current text: the configuration's
    /// translation of the name, else the name itself as a literal.
    /// </summary>
    public class RetrieveResource
    {
        private static RetrieveResource pInstance;

        public static RetrieveResource Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new RetrieveResource();
                return pInstance;
            }
        }

        public object ValidRetriveObject(string name)
        {
            string text = Translator.Instance.GetText(name);
            return text != null ? text : name;
        }

        /// <summary>
        /// A public resource: a text meant to be printed as it is.
        /// </summary>
        public object ValidRetrivePublicObject(string name)
        {
            return ValidRetriveObject(name);
        }
    }
}
