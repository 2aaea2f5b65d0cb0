/*
 * A list view that, when AutoColors is on, colors the templates assigned to it with ColorsSet data
 * colors for normal rows and selected colors for the selected row.
 */
using System.Windows.Forms;
using Renvaren.UIElements;
using AdvUIControls.Drawing;

namespace AdvUIControls
{
    #region AdvUIListView
    public class AdvUIListView : Renvaren.UIElements.UIListView, IColorsSet
    {
        private bool pAutoColors = false;

        public bool AutoColors
        {
            get { return pAutoColors; }
            // Unlike the other controls, setting this flag recolors nothing; it only affects
            // templates assigned afterwards.
            set { pAutoColors = value; }
        }

        public override UIControl SelectedDataTemplate
        {
            get
            {
                return base.SelectedDataTemplate;
            }
            set
            {
                // A null template is passed to the base unchanged; otherwise the caller's own
                // template object is recolored.
                if ((value != null) && pAutoColors)
                {
                    value.ForeColor = ColorsSet.DataSelectedForeColor;
                    value.BackColor = ColorsSet.DataSelectedBackColor;
                }
                base.SelectedDataTemplate = value;
            }
        }

        public override UIControl DataTemplate
        {
            get
            {
                return base.DataTemplate;
            }
            set
            {
                if ((value != null) && pAutoColors)
                {
                    value.ForeColor = ColorsSet.DataForeColor;
                    value.BackColor = ColorsSet.DataBackColor;
                }
                base.DataTemplate = value;
            }
        }

    }
    #endregion
}
