using System.ComponentModel;

namespace DesignPatterns
{
    /// <summary>
    /// Base of editable records: a property setter calls OnPropertyChanged, which marks the
    /// record changed and tells bound controls.
    /// </summary>
    public abstract class EditableObject : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsChanged { get; set; }

        protected void OnPropertyChanged(string propertyName)
        {
            IsChanged = true;
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
