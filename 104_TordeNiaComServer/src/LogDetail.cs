/*
 * Window that shows one log text in a multiline box filling the form. A context menu item opens a
 * ShowPic window for whatever text is selected. The constructor only stores the text; it is copied
 * into the box when the Load event fires.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TordeNia.ComServer {
    public class LogDetail : Form {
        private TextBox txtLogDetail;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem MenuItemShowPic;
        private IContainer components = null;

        private string _logDetail = null;
        public LogDetail(string logDetail) {
            InitializeComponent();
            _logDetail = logDetail;
        }

        private void LogDetail_Load(object sender, EventArgs e) {
            this.txtLogDetail.Text = _logDetail;
            // Keeping the selection visible while the form is unfocused matters, because the menu
            // acts on the selected text.
            this.txtLogDetail.HideSelection = false;
            this.txtLogDetail.AcceptsReturn = true;
            this.txtLogDetail.AcceptsTab = true;
            this.txtLogDetail.TabStop = false;
            this.txtLogDetail.Focus();
            
        }

        private void MenuItemShowPic_Click(object sender, EventArgs e) {
            try {
                // Nothing happens without a selection, and any error creating or showing ShowPic
                // appears in a message box instead of propagating.
                if (string.IsNullOrEmpty(this.txtLogDetail.SelectedText)) return;
                ShowPic showPic = new ShowPic(this.txtLogDetail.SelectedText);
                showPic.Show(this);
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new Container();
            this.txtLogDetail = new TextBox();
            this.contextMenu = new ContextMenuStrip(this.components);
            this.MenuItemShowPic = new ToolStripMenuItem();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtLogDetail
            // 
            this.txtLogDetail.ContextMenuStrip = this.contextMenu;
            this.txtLogDetail.Dock = DockStyle.Fill;
            this.txtLogDetail.Location = new Point(0, 0);
            this.txtLogDetail.Multiline = true;
            this.txtLogDetail.Name = "txtLogDetail";
            this.txtLogDetail.ScrollBars = ScrollBars.Vertical;
            this.txtLogDetail.Size = new Size(450, 262);
            this.txtLogDetail.TabIndex = 0;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new ToolStripItem[] {
                this.MenuItemShowPic});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new Size(125, 26);
            // 
            // MenuItemShowPic
            // 
            this.MenuItemShowPic.Name = "MenuItemShowPic";
            this.MenuItemShowPic.Size = new Size(180, 22);
            this.MenuItemShowPic.Text = "显示图片";
            this.MenuItemShowPic.Click += new EventHandler(this.MenuItemShowPic_Click);
            // 
            // LogDetail
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(450, 262);
            this.Controls.Add(this.txtLogDetail);
            this.Name = "LogDetail";
            this.Text = "日志明细";
            this.Load += new EventHandler(this.LogDetail_Load);
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }
}
