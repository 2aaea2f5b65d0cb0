namespace ManagedFramework.Device.Reader
{
    public delegate void NewCardHandler(string card);

    /// <summary>
    /// Card readers: every card read is passed to the NewCard subscribers (input fields that take
    /// a card number).
    /// </summary>
    public class Manager
    {
        private static Manager pInstance;

        public event NewCardHandler NewCard;

        public static Manager Instance
        {
            get
            {
                if (pInstance == null)
                    pInstance = new Manager();
                return pInstance;
            }
        }

        /// <summary>
        /// Called by a reader with the card it has read.
        /// </summary>
        public void CardRead(string card)
        {
            NewCardHandler handler = NewCard;
            if (handler != null)
                handler(card);
        }
    }
}
