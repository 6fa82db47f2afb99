using System;
using System.Drawing;
using System.Windows.Forms;
using MPDebugClient.Properties;

using VelsaTo.QualityControl.UpdateManager;
using MPDebugClient.LocalStrings;

namespace MPDebugClient
{
    /// <summary>
    /// Modeless, topmost find box that is hidden rather than closed, so one instance serves every
    /// search. Its position lives in Settings.Default.findViewLocation.
    /// </summary>
    public class FindForm : Form
    {
        private NativeResourceReader _ResourceReader;

        private System.ComponentModel.IContainer components;
        private Button findFormFindButton;
        private TextBox findText;
        private FindTextDelegate findTextHandler;

        public FindForm (NativeResourceReader resourceReader, FindTextDelegate findDelegate, MPDebugClientForm formParent)
        {
            InitializeComponent();

            _ResourceReader = resourceReader;
            // This may be null. The Find button then only saves the position and hides.
            findTextHandler = findDelegate;

            this.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelFind));
            this.findFormFindButton.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eBtnFindFind));

            // We "layer on top" of mainForms config location file, we "layer on top we don't overwrite the last of the main one.
            Point savedLocation = this.Location;
            this.Location = Settings.Default.findViewLocation;

            // It is possible, through using dual monitor resolution switching, or using Windows remote to a machine with a smaller 
            // monitor resolution, we can have a previously saved location, which is on a screen which is no longer accessible.  
            // If that is the case, we shall just revert to the saved location based on this form when shown as the parent.
            
            Rectangle visibleScreen = formParent.GetWorkingArea();
            // As in ConfigurationForm, only the caption strip has to overlap the work area for the
            // saved position to be kept.
            Rectangle topBarRect = new Rectangle (this.Location, new Size (this.Size.Width, SystemInformation.CaptionHeight));

            if (!visibleScreen.IntersectsWith(topBarRect))
            {
                this.Location = savedLocation;
            }        
        }

        public void FindUsing (string searchText)
        {
            // This replaces any text left from the previous search.
            findText.Text = searchText;
            Show();
        }

        private void findButton_Click(object sender, EventArgs e)
        {
            // The position is saved on every search, not only on close.
            Settings.Default.findViewLocation = this.Location;

            // Call MPDebugger delegate
            if (findTextHandler != null)
                findTextHandler(_ResourceReader, findText.Text);
            findText.Focus();
            this.Hide();
        }

        private void FindForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.findViewLocation = this.Location;
            this.Hide();
            // Cancelling a user close keeps the form from being disposed, so FindUsing can show it
            // again (Show on a disposed form would throw). An application exit or a shutdown closes it.
            e.Cancel = (e.CloseReason == CloseReason.UserClosing);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FindForm));
            this.findFormFindButton = new System.Windows.Forms.Button();
            this.findText = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // findFormFindButton
            // 
            this.findFormFindButton.Location = new System.Drawing.Point(387, 13);
            this.findFormFindButton.Name = "findFormFindButton";
            this.findFormFindButton.Size = new System.Drawing.Size(75, 23);
            this.findFormFindButton.TabIndex = 2;
            this.findFormFindButton.Text = "Find";
            this.findFormFindButton.UseVisualStyleBackColor = true;
            this.findFormFindButton.Click += new System.EventHandler(this.findButton_Click);
            // 
            // findText
            // 
            this.findText.Location = new System.Drawing.Point(12, 13);
            this.findText.Name = "findText";
            this.findText.Size = new System.Drawing.Size(369, 20);
            this.findText.TabIndex = 1;
            // 
            // FindForm
            // 
            this.AcceptButton = this.findFormFindButton;
            this.ClientSize = new System.Drawing.Size(485, 56);
            this.Controls.Add(this.findText);
            this.Controls.Add(this.findFormFindButton);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FindForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Find";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FindForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
