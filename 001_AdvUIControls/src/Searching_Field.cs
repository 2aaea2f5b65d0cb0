/*
 * A sorting field that also carries the text box data type to use when searching on that field.
 */
namespace AdvUIControls
{
    public class Searching_Field: Sorting_Field
    {
        public AdvUITextBox.DataTypeEnum FieldType { get; set; }

        public Searching_Field(string fieldName, string fieldLocalizedText, AdvUITextBox.DataTypeEnum fieldType) 
            : base(fieldName, fieldLocalizedText)
        {
            FieldType = fieldType;
        }
    }
}
