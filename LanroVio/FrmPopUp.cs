/*
 * Declares a form derived from LogoBaseForm whose only content is a white group box filling it,
 * with text saying the main form opened it. The constructor builds this layout through
 * InitializeComponent.
 */
using ZENMETRA.Plugin.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanroVio
{
    [DesignerCategory("form")]
    public class FrmPopUp : LogoBaseForm
    {
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        public FrmPopUp()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Releases the components container only when disposing and when one exists, then lets the
        /// base form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            groupBox1 = new GroupBox();
            SuspendLayout();

            //groupBox1
            groupBox1.BackColor = System.Drawing.Color.White;
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(5, 26);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(321, 285);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Frm Main Opened This Pop Up!";

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(331, 316);
            Controls.Add(groupBox1);
            Name = "FrmPopUp";
            Text = "FrmMenuForm";

            Controls.SetChildIndex(this.groupBox1, 0);
            ResumeLayout(false);
        }



        #endregion
    }
}
