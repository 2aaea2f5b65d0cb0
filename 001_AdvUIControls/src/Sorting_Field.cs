namespace AdvUIControls
{
    /// <summary>
    /// A field the user can sort by: the database column name and its caption.
    /// </summary>
    public class Sorting_Field
    {
        public string FieldName { get; private set; }
        public string FieldLocalizedText { get; private set; }

        public Sorting_Field(string fieldName, string fieldLocalizedText)
        {
            FieldName = fieldName;
            FieldLocalizedText = fieldLocalizedText;
        }
    }
}
