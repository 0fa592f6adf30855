/*
 * A form whose list box fills the client area and shows a list of strings; assigning Data replaces
 * the list and refills the box from it, while reading Data returns that same list.
 */
using ZENMETRA.Plugin.UI;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanroVio
{
    [DesignerCategory("form")]
    public class FrmAllExecuteActions : LogoBaseForm
    {
        private ListBox lstExecuteActions;
        private List<string> _data = new List<string>();
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tiger'dan gelen tüm ExecuteAction istekleri
        /// </summary>
        public List<string> Data
        {
            get { return _data; }
            set
            {
                // A null assignment becomes an empty list, so the getter never returns null and
                // the box is simply emptied.
                _data = value ?? new List<string>();
                lstExecuteActions.Items.Clear();
                lstExecuteActions.Items.AddRange(_data.ToArray());
            }
        }

        public FrmAllExecuteActions()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            lstExecuteActions = new ListBox();
            SuspendLayout();

            //lstExecuteActions
            lstExecuteActions.BackColor = System.Drawing.Color.White;
            lstExecuteActions.Dock = System.Windows.Forms.DockStyle.Fill;
            lstExecuteActions.HorizontalScrollbar = true;
            lstExecuteActions.Location = new System.Drawing.Point(5, 26);
            lstExecuteActions.Name = "lstExecuteActions";
            lstExecuteActions.Size = new System.Drawing.Size(590, 369);
            lstExecuteActions.TabIndex = 1;

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(600, 400);
            Controls.Add(lstExecuteActions);
            Name = "FrmAllExecuteActions";
            Text = "Execute Actions";

            Controls.SetChildIndex(this.lstExecuteActions, 0);
            ResumeLayout(false);
        }

        #endregion
    }
}
