/*
 * Runs a three-level touch menu inside one form. Each level is rebuilt by clearing the item panel
 * and adding one button per entry, whose click delegate opens the next level. pCategory and
 * pComponent record which level is shown, and the Esc handler reads them to go back. Components
 * come from the Component table of ConfigurationManager's DataSet and are filtered by visibility;
 * instances are also filtered by display level. A save happens only when a detail form closes, and
 * only for a row that is no longer Unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Log;
using ManagedFramework.Plugin;
using ManagedFramework.Utility;
using ManagedFramework.Windows.Forms;

namespace ManagedFramework.ConfigurationSystem.Graphics
{
    /// <summary>
    /// The configuration menu: categories, then the components of a category, then the chosen
    /// component's own panel (its PanelClass, created from its plugin) or, per instance, the
    /// detail form. A changed instance is saved through its component when the detail form closes.
    /// Esc goes back one step, and closes the menu from the categories.
    /// </summary>
    public class ConfigurationMenuForm : AdvForm
    {
        private Label pLblTitle;
        private FlowLayoutPanel pPnlItems;
        private AdvButton pBtnEsc;
        private string pCategory;
        private ConfigComponent pComponent;

        public ConfigurationMenuForm()
        {
            pLblTitle = new Label();
            pLblTitle.Dock = DockStyle.Top;
            pLblTitle.Height = 44;
            pLblTitle.TextAlign = ContentAlignment.MiddleCenter;
            pLblTitle.Font = new Font("Tahoma", 16F, FontStyle.Bold);

            pPnlItems = new FlowLayoutPanel();
            pPnlItems.Dock = DockStyle.Fill;
            pPnlItems.AutoScroll = true;
            // The bottom padding of 56 keeps the last row of buttons clear of the 48-pixel Esc
            // button in the corner.
            pPnlItems.Padding = new Padding(12, 4, 12, 56);

            pBtnEsc = new AdvButton();
            pBtnEsc.AccessLevel = AccessLevelEnum.BASE;
            pBtnEsc.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            pBtnEsc.BackColor = SystemColors.Control;
            pBtnEsc.BorderColor = SystemColors.InactiveBorder;
            pBtnEsc.PressedBackColor = SystemColors.Menu;
            pBtnEsc.LocalizableImageDefault = "ManagedFramework.Cancel";
            pBtnEsc.AutoTransparent = true;
            // Inside the 638 by 455 client area this leaves a 3-pixel margin. The bottom-right
            // anchor keeps the button in the corner when the form is fitted to the screen.
            pBtnEsc.Bounds = new Rectangle(587, 404, 48, 48);
            pBtnEsc.Click += new EventHandler(pBtnEsc_Click);

            BackColor = Color.WhiteSmoke;
            ClientSize = new Size(638, 455);
            ControlBox = false;
            FitToTheScreen = true;
            Font = new Font("Tahoma", 14F, FontStyle.Regular);
            Text = "Configuration";
            // Esc is added first so it stays above the fill panel. The title is added last, so it
            // is docked first and takes the top strip.
            Controls.Add(pBtnEsc);
            Controls.Add(pPnlItems);
            Controls.Add(pLblTitle);
            ShowCategories();
        }

        /// <summary>
        /// The categories of the visible components.
        /// </summary>
        public void ShowCategories()
        {
            // Both fields null marks the top level, where the Esc handler closes the form.
            pCategory = null;
            pComponent = null;
            List<string> categories = new List<string>();
            // Categories are listed once each, in the order they first appear among the visible
            // components.
            foreach (ConfigComponent component in VisibleComponents(null))
                if (!categories.Contains(component.Category))
                    categories.Add(component.Category);
            Fill(Text);
            foreach (string category in categories)
            {
                // The local copy gives each button's delegate its own category instead of sharing
                // the loop variable.
                string name = category;
                AddItem(name, delegate { ShowComponents(name); });
            }
        }

        public void ShowComponents(string category)
        {
            pCategory = category;
            pComponent = null;
            Fill(category);
            foreach (ConfigComponent component in VisibleComponents(category))
            {
                ConfigComponent item = component;
                AddItem(item.Caption, delegate { OpenComponent(item); });
            }
        }

        /// <summary>
        /// The component's panel; else the detail form of its one instance, or the list of its
        /// instances.
        /// </summary>
        public Form OpenComponent(ConfigComponent component)
        {
            if (!string.IsNullOrEmpty(component.PanelClass))
                return OpenPanel(component);
            // With exactly one visible instance the list level is skipped and pComponent stays
            // unset, so Esc on the menu goes back to the categories.
            List<DataRow> rows = VisibleRows(component);
            if (rows.Count == 1)
                return OpenDetail(component, rows[0]);
            // Set only when the instance list is shown, so Esc then returns to the category's
            // components. With no visible instance the list is empty.
            pComponent = component;
            Fill(component.Caption);
            foreach (DataRow row in rows)
            {
                DataRow item = row;
                AddItem(row[SchemaReader.InstanceName].ToString(), delegate { OpenDetail(component, item); });
            }
            return null;
        }

        public Form OpenDetail(ConfigComponent component, DataRow row)
        {
            ConfigComponentServiceNative native = component as ConfigComponentServiceNative;
            // A native component first reloads the row from its service, so the form shows the
            // service's current values.
            if (native != null)
                native.Refresh(row);
            AdvDetailView detailView = new AdvDetailView();
            detailView.Size = pPnlItems.ClientSize;
            detailView.ScrollbarWidth = 30;
            detailView.Bind(component, row);
            detailView.Dock = DockStyle.Fill;
            ConfigurationDetailForm form = new ConfigurationDetailForm(component.Caption + " - " + row[SchemaReader.InstanceName], detailView);
            form.FormClosed += delegate
            {
                detailView.Dispose();
                // Loading and every save accept the changes, so an Unchanged row means nothing was
                // edited and no frame is sent.
                if (row.RowState == DataRowState.Unchanged)
                    return;
                try
                {
                    component.Save();
                }
                catch (System.Exception e)
                {
                    LogFile.ReportError(e);
                }
            };
            // The form is shown modeless and owned by this menu, which stays on its current level.
            form.Show(this);
            return form;
        }

        /// <summary>
        /// Creates the panel class ("Plugin.Class") from its plugin; a panel that is no form is
        /// shown in a form of its own, above an Esc button.
        /// </summary>
        public Form OpenPanel(ConfigComponent component)
        {
            // Log's manager shows its settings dialog and applies what was saved.
            if (component.PanelClass == "Log.LogCfgForm")
            {
                LogCfgManager.Instance.ShowCfg();
                return null;
            }
            // The text before the first dot names the plugin and the rest names the class: A.B.C
            // gives plugin A and class B.C.
            int dot = component.PanelClass.IndexOf('.');
            PluginItem plugin = List.Instance[component.PanelClass.Substring(0, dot)];
            if (plugin == null)
            {
                LogFile.ReportError(new Exception(ExceptionCategory.GENERIC, "Plugin not loaded: " + component.PanelClass));
                return null;
            }
            object panel = Reflection.Instance.CreateObject(plugin.Assembly, component.PanelClass.Substring(dot + 1), new object[0], Type.EmptyTypes);
            // A screen with an Init (PluginCbMpp's firmware list) has no data until it is called.
            System.Reflection.MethodInfo init = panel.GetType().GetMethod("Init", Type.EmptyTypes);
            if (init != null)
                init.Invoke(panel, null);
            Form form = panel as Form;
            if (form == null)
            {
                AdvForm host = new AdvForm();
                host.FitToTheScreen = true;
                host.ControlBox = false;
                host.Text = component.Caption;
                AdvButton esc = new AdvButton();
                esc.LocalizableImageDefault = "ManagedFramework.Cancel";
                esc.AutoTransparent = true;
                esc.BackColor = SystemColors.Control;
                // Copying the bounds and anchor of the menu's Esc button puts the host's button in
                // the same corner.
                esc.Bounds = pBtnEsc.Bounds;
                esc.Anchor = pBtnEsc.Anchor;
                esc.Click += delegate { host.Close(); };
                Control control = (Control)panel;
                control.Dock = DockStyle.Fill;
                host.ClientSize = ClientSize;
                // The panel fills the screen above the Esc button's strip.
                host.Padding = new Padding(0, 0, 0, host.ClientSize.Height - esc.Top);
                // Esc is added before the panel so it is drawn above it. With a 455-pixel client
                // height and the button top at 404, the bottom padding comes to 51 pixels.
                host.Controls.Add(esc);
                host.Controls.Add(control);
                form = host;
            }
            form.Show(this);
            return form;
        }

        private void pBtnEsc_Click(object sender, EventArgs e)
        {
            // Steps back one level: from an instance list to the components, from the components
            // to the categories, and otherwise closes the menu.
            if (pComponent != null)
                ShowComponents(pCategory);
            else if (pCategory != null)
                ShowCategories();
            else
                Close();
        }

        private void Fill(string title)
        {
            pLblTitle.Text = title;
            pPnlItems.SuspendLayout();
            // The old buttons are disposed as well as removed, so each rebuild releases their
            // handles.
            foreach (Control control in pPnlItems.Controls)
                control.Dispose();
            pPnlItems.Controls.Clear();
            pPnlItems.ResumeLayout();
        }

        private void AddItem(string text, EventHandler click)
        {
            AdvButton item = new AdvButton();
            item.Text = text;
            item.Size = new Size(290, 52);
            item.Margin = new Padding(6);
            item.BackColor = Color.White;
            item.BorderColor = Color.SteelBlue;
            item.PressedBackColor = Color.LightSteelBlue;
            item.Click += click;
            pPnlItems.Controls.Add(item);
        }

        /// <summary>
        /// The visible components, of one category or of all (category null), in reading order.
        /// </summary>
        private static List<ConfigComponent> VisibleComponents(string category)
        {
            List<ConfigComponent> components = new List<ConfigComponent>();
            // Reading order is the row order of the Component table. A row that has no registered
            // component object is skipped.
            foreach (DataRow row in ConfigurationManager.Instance.DataSet.Tables[SchemaReader.ComponentTableName].Rows)
            {
                ConfigComponent component = ConfigurationManager.Instance.GetConfigComponent(row[SchemaReader.ComponentName].ToString());
                if (component != null && component.Visible && (category == null || component.Category == category))
                    components.Add(component);
            }
            return components;
        }

        /// <summary>
        /// Instances marked not visible are shown only to the reserved display level.
        /// </summary>
        private static List<DataRow> VisibleRows(ConfigComponent component)
        {
            List<DataRow> rows = new List<DataRow>();
            foreach (DataRow row in component.Rows)
                if (row.RowState != DataRowState.Deleted && (!false.Equals(row[SchemaReader.InstanceVisible]) ||
                    ConfigurationManager.Instance.DisplayLevel == DisplayLevelEnum.RESERVED))
                    rows.Add(row);
            return rows;
        }
    }
}
