/*
 * Lets the user edit a database connection configuration on a paged touch form and store it. Once
 * the form gets a parent, Init fills the path choices from the available storage devices, takes
 * the configuration object from the manager and makes it the page panel's data context, so the
 * bound controls read and write its properties directly. Choosing a connection type on the first
 * page records its index and jumps to that type's page, and the back buttons return to the first
 * page. Save hands the edited object back to the manager, Close asks first when it reports
 * changes, and Test tries an SQL Server connection from the entered fields.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Renvaren.UIElements;
using AdvUIControls;
using Path;
using DesignPatterns;
using AdvUIControls.Messagebox;
using DBLib.Localization;
using System.Data.SqlClient;
using System.Text;

namespace DBLib.DB
{
    internal partial class DBCfgForm : Form
    {
        /// <summary>
        /// Localized caption without the page counter, kept so each page change can rebuild
        /// "caption n/m" from it.
        /// </summary>
        private string pCaption;
        /// <summary>
        /// Configuration under edit. It is set in Init and shared by the bindings, save, exit and
        /// type-change handlers, and stays null until Init runs.
        /// </summary>
        private DBCfg pItem;

        #region Constructor member(s)...
        /// <summary>
        /// Constructor
        /// </summary>
        public DBCfgForm()
        {
            // Must run first, because initResources and the font settings below use the controls
            // it creates.
            InitializeComponent();
            initResources();

            // Increase font size for combobox value
            uiComboBoxDBType.ListView.Font = new Font("Tahoma", 16F, FontStyle.Regular);
            // Sets the dropdown list fonts, which the designer does not set.
            uiComboBoxDBType.ListView.SelectedFont = new Font( "Tahoma", 16F, FontStyle.Regular );
            uiComboPath.ListView.Font = new Font("Tahoma", 11F, FontStyle.Bold);
            uiComboPath.ListView.SelectedFont = new Font( "Tahoma", 11F, FontStyle.Bold );
        }
        #endregion

        #region Private member(s)...
        /// <summary>
        /// Init resources
        /// </summary>
        private void initResources()
        {
            uiLabelCaption.Text = Resource.uiLabelCaption;
            uiLabelConnection.Text = Resource.uiLabelConnection;
            uiButtonExit.Text = Resource.uiButtonExit;
            uiButtonSave.Text = Resource.uiButtonSave;
            uiLabelPath.Text = Resource.uiLabelPath;
            uiLabelDataSource.Text = Resource.uiLabelDataSource;
            uiLabelInitialCatalog.Text = Resource.uiLabelInitialCatalog;
            uiLabelUserId.Text = Resource.uiLabelUserId;
            uiLabelPassword.Text = Resource.uiLabelPassword;
            btnTest.Text = Resource.btnTest;
            this.advUILabel4.Text = Resource.advUILabel4;
        }

        /// <summary>
        /// Init
        /// </summary>
        internal void Init()
        {
            // The store directory is always the first choice, followed by each enabled storage
            // device root in a fixed order.
            List<string> data = new List<string>();
            data.Add( EnvironmentInfo.Instance.DBStoreDir );
            if(StorageDevice.EnableStorageCard() )
                data.Add( "\\Storage Card" );
            if (StorageDevice.EnableHardDisk())
                data.Add("\\Hard Disk");
            if (StorageDevice.EnableHardDisk2())
                data.Add("\\Hard Disk2");
            if (StorageDevice.EnableHardDisk3())
                data.Add("\\Hard Disk3");
            if (StorageDevice.EnableHardDisk4())
                data.Add("\\Hard Disk4");

            // Replaces the designer's placeholder items for the path combo.
            uiComboPath.StringData = data.ToArray();

            pItem = DBCfgDbManager.DBCfgDbMgr.Configuration;
            
            // Read after initResources so the caption is already localized. On page index 0 of
            // four pages the label becomes "caption 1/4".
            pCaption = uiLabelCaption.Text;
            this.uiLabelCaption.Text = string.Format( "{0} {1}/{2}", pCaption, uiPagePanel.SelectedPageIndex + 1, uiPagePanel.PageCount );

            // Binds the designer's element bindings (param_Remote, Path, param_DataSource and the
            // others) to pItem. With OnPropertyChanged updates, edits land in pItem at once, and
            // Save or Exit later decides whether they are stored.
            uiPagePanel.DataContext = pItem;

            uiPagePanel.SelectedPageIndexChanged += new SelectedIndexChangedEventHandler( uiPagePanel_SelectedPageIndexChanged );
            // After this, picking a connection type moves to its page with no need to press Next.
            uiComboBoxDBType.TextChanged += new EventHandler(uiComboBoxDBType_TextChanged);
            initKeyboard();
        }

        private void initKeyboard()
        {
            // A single keyboard instance serves all five text boxes.
            AdvKeyboard keyboard = new AdvKeyboard(this);
            this.uiTextBoxDataSource.SetVirtualKeyboard(keyboard);
            this.uiTextBoxPassword.SetVirtualKeyboard(keyboard);
            this.uiTextBoxInitialCatalog.SetVirtualKeyboard(keyboard);
            this.uiTextBoxUserId.SetVirtualKeyboard(keyboard);
            this.uiTextBoxRemoteGarbefenDataSource.SetVirtualKeyboard(keyboard);
        }

        /// <summary>
        /// func: save data when button save is clicked
        /// </summary>
        void uiButtonSave_Click(object sender, UIMouseEventArgs e)
        {
            // Stores the edited object, whose properties the bindings have already updated, then
            // closes.
            DBCfgDbManager.DBCfgDbMgr.Update( pItem );
            Close();
        }

        /// <summary>
        /// func: show the parameter page of the selected connection when button next is clicked
        /// </summary>
        void uiButtonNextPage_Click(object sender, UIMouseEventArgs e)
        {
            // With nothing selected the type stays empty and the default case leaves the page
            // unchanged.
            string type = string.Empty;

            if (this.uiComboBoxDBType.SelectedItem != null)
            {
                type = this.uiComboBoxDBType.SelectedItem.ToString();
            }
            // Matches by text because the combo order (Local, Remote, PC) differs from the page
            // order. Pages follow the designer's child order: 1 is the path page, 2 the SQL
            // parameter page and 3 the second data source page.
            switch (type)
            {
                case "Local":
                    uiPagePanel.ShowPage(1, 50);
                    break;
                case "PC":
                    uiPagePanel.ShowPage(2, 50);
                    break;
                case "Remote":
                    uiPagePanel.ShowPage(3, 50);
                    break;
                default:
                    break;
            }
      
        }

        /// <summary>
        /// func: show the first page when button previous is clicked
        /// </summary>
        void uiButtonPreviousPage_Click(object sender, UIMouseEventArgs e)
        {
            // Serves all three back buttons, because each one returns to the type selection page.
            uiPagePanel.ShowPage(0);
        }

        /// <summary>
        /// func: close form when button exit is clicked
        /// </summary>
        void uiButtonExit_Click(object sender, UIMouseEventArgs e)
        {
            // A null pItem means Init never ran, so the form closes without asking.
            if( pItem != null )
            {
                if( pItem.IsChanged )
                {
                    // Yes saves, and the save handler closes the form. No closes without saving,
                    // and Cancel returns and keeps the form open.
                    DialogResult d = YesNoCancelMessage.ShowDialog( Resource.txt_ParamChanged );
                    switch( d )
                    {
                        case DialogResult.Yes:
                            uiButtonSave_Click(sender, e);
                            break;
                        case DialogResult.No:
                            this.Close();
                            break;
                        case DialogResult.Cancel:
                            return;
                    }
                }
            }
            Close();
        }

        /// <summary>
        /// Update Page number
        /// </summary>
        void uiPagePanel_SelectedPageIndexChanged(object sender, SelectedIndexChangedEventArgs e)
        {
            // Same format as in Init, so the counter tracks the page shown.
            this.uiLabelCaption.Text = string.Format( "{0} {1}/{2}", pCaption, uiPagePanel.SelectedPageIndex + 1, uiPagePanel.PageCount );
        }
        #endregion

        #region Private event(s)...
        void uiComboBoxDBType_TextChanged(object sender, EventArgs e)
        {
            // Stores the index (0 Local, 1 Remote, 2 PC) into the configuration, then navigates as
            // if Next were pressed. Null arguments are passed because the Next handler does not
            // read them.
            this.pItem.param_Remote = this.uiComboBoxDBType.SelectedIndex;
            uiButtonNextPage_Click(sender, null);
        }

        void DBCfgForm_ParentChanged(object sender, EventArgs e)
        {
            // ParentChanged also fires when the form is removed from its parent, and then nothing
            // is done.
            if (this.Parent == null)
                return;
            // Init runs only at run time, not inside the designer.
            if ((this.Site == null) || ((this.Site != null) && !this.Site.DesignMode))
                Init();
        }

        private void btnTest_Click(object sender, UIMouseEventArgs e)
        {
            SqlConnection sqlConnection = null;
            StringBuilder sbErrors = new StringBuilder();
            try
            {
                // Takes the values from the SQL parameter page's text boxes. Because they are
                // bound to pItem, the values tested are the ones Save would store.
                SqlConnectionStringBuilder connectionBuilder = new SqlConnectionStringBuilder();
                connectionBuilder.DataSource = this.uiTextBoxDataSource.Text ?? string.Empty;
                connectionBuilder.InitialCatalog = this.uiTextBoxInitialCatalog.Text ?? string.Empty;
                connectionBuilder.UserID = this.uiTextBoxUserId.Text ?? string.Empty;
                connectionBuilder.Password = this.uiTextBoxPassword.Text ?? string.Empty;
                string connection = connectionBuilder.ConnectionString;
                sqlConnection = new SqlConnection(connection);
                // A new connection is closed, so Open is attempted, and any failure to connect
                // throws into the handlers below.
                if (sqlConnection.State == System.Data.ConnectionState.Closed)
                    sqlConnection.Open();

                OkMessage.ShowDialog(Resource.msg_ConnectionSuccessful);
            }
            catch (SqlException exSql)
            {
                // One SqlException can carry several server errors, and each gets its own numbered
                // block in a single dialog.
                for (int i = 0; i < exSql.Errors.Count; i++)
                {
                    sbErrors.Append("Index #" + i + "\n" +
                                "Message: " + exSql.Errors[i].Message + "\n" +
                                "LineNumber: " + exSql.Errors[i].LineNumber + "\n" +
                                "Source: " + exSql.Errors[i].Source + "\n" +
                                "Procedure: " + exSql.Errors[i].Procedure + "\n");
                }
                OkMessage.ShowDialog(sbErrors.ToString());
            }
            catch (Exception ex)
            {
                // Covers non-SQL failures, such as an invalid connection string, with only the
                // message shown.
                OkMessage.ShowDialog(ex.Message);
            }
            finally
            {
                // Closes and disposes the connection only if it reached the Open state, then drops
                // the reference in either case.
                if (sqlConnection != null)
                {
                    if (sqlConnection.State == System.Data.ConnectionState.Open)
                    {
                        sqlConnection.Close();
                        sqlConnection.Dispose();
                    }
                    sqlConnection = null;
                }
            }
        }
        #endregion
    }
}
