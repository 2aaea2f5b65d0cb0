using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Renvaren.Controls.AdvancedTree;
using Renvaren.Controls.DetailView;
using ManagedFramework.Windows.Forms;
using AdvUIControls;

namespace ManagedFramework.ConfigurationSystem.Graphics
{
    public partial class ConfigurationDetailForm : AdvForm
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ConfigurationDetailForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates new instance of <c>ConfigurationDetailForm</c>
        /// </summary>
        /// <param name="name">name of the form</param>
        /// <param name="detailView">DetailView</param>
        public ConfigurationDetailForm(string name, AdvDetailView detailView)
        {
            // InitializeComponent must run first so pPnlDv and pDV exist before the given editor
            // replaces the designer's one.
            InitializeComponent();
            this.Text = name;

            // set esc button transparent
            this.pBtnEsc.AutoTransparent = true;

            // set up VKB
            detailView.VirtualKeyboard = new AdvKeyboard(this);
            AddDV(detailView);
        }

        /// <summary>
        /// Swaps the designer's placeholder view for the caller's editor, so the panel holds only
        /// one view and pDV always refers to the one shown.
        /// </summary>
        private void AddDV(AdvDetailView detailView)
        {
            // remove previous DetailView
            if (pPnlDv.Controls.Contains(pDV))
            {
                pPnlDv.Controls.Remove(pDV);
            }
            // add new DetailView
            pPnlDv.Controls.Add(detailView);
            pDV = detailView;
        }

        /// <summary>
        /// The editor is removed from the panel before closing, so disposing this form does not
        /// dispose the editor the caller passed in.
        /// </summary>
        private void btnEsc_Click(object sender, EventArgs e)
        {
            // remove dv
            pPnlDv.Controls.Remove(this.pDV);
            // close form
            this.Close();
        }

        /// <summary>
        /// The click handler is unhooked and the button disposed even when disposing is false; pDV
        /// is only detached from the panel and dropped, never disposed here, since the caller owns it.
        /// </summary>
        protected override void Dispose(Boolean disposing)
        {
            if (this.pBtnEsc != null)
            {
                this.pBtnEsc.Click -= new System.EventHandler(this.btnEsc_Click);
                this.pBtnEsc.Dispose();
                this.pBtnEsc = null;
            }
            if (this.pDV != null)
            {
                this.pPnlDv.Controls.Remove(this.pDV);
            }
            this.pDV = null;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Attributes
        private System.ComponentModel.IContainer components;

        private AdvDetailView pDV;
        private AdvButton pBtnEsc;
        private System.Windows.Forms.Panel pPnlDv;

        #endregion
    }
}
