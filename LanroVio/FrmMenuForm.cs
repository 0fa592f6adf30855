/*
 * Declares a form derived from LogoBaseForm that holds one white group box docked to fill it. The
 * constructor calls InitializeComponent to build that layout.
 */
using ZENMETRA.Plugin.UI;
using System.ComponentModel;
using System.Windows.Forms;

namespace LanroVio
{
    [DesignerCategory("form")]
    public class FrmMenuForm : LogoBaseForm
    {
        private GroupBox groupBox1;
        private System.ComponentModel.IContainer components = null;
        public FrmMenuForm()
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            SuspendLayout();

            // groupBox1
            this.groupBox1.BackColor = System.Drawing.Color.White;
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(5, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(321, 285);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Another Pop Up From ERP Tigger";

            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(331, 316);
            Controls.Add(this.groupBox1);
            Name = "FrmMenuForm";
            Text = "FrmMenuForm";

            this.Controls.SetChildIndex(this.groupBox1, 0);
            ResumeLayout(false);
        }

        #endregion

       
    }
}
