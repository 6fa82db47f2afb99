/*
 * A dialog for editing debugger display options: the text font, expanded NC output, and which NC
 * columns are visible. The font, checkbox and column list are public, so the caller can read them
 * after the dialog closes. The constructor builds the controls, fills in localized text, then
 * restores the last saved window position unless it would be off screen. The font button's Font is
 * bound to the debuggerTextFont setting, so picking a font updates that setting straight away. OK
 * and Cancel both save the window location before they close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MPDebugClient.Properties;

using DebuggingClientServerShared;
using VelsaTo.QualityControl.UpdateManager;
using MPDebugClient.LocalStrings;

namespace MPDebugClient
{
    public class ConfigurationForm : Form
    {
        private NativeResourceReader _ResourceReader;

        private System.ComponentModel.IContainer components;
        private Button okButton;
        private Button cancelButton;
        private Button fontButton;
        private Label textBoxDescription;
        /// <summary>
        /// Starts as the button's font, which the designer loads from debuggerTextFont, and changes
        /// whenever a new font is picked.
        /// </summary>
        public System.Drawing.Font m_font;
        public CheckBox chkBoxNCLineBuilding;
        private GroupBox groupBoxNC;
        public CheckedListBox chkListNCColumns;

        public ConfigurationForm(NativeResourceReader resourceReader, MPDebugClientForm formParent)
        {
            InitializeComponent();

            _ResourceReader = resourceReader;

            // Save initial font
            m_font = this.fontButton.Font;

            this.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelConfiguration));
            this.textBoxDescription.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelConfigurationDescription1));
            this.fontButton.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eBtnConfigurationSelectFont));

            chkBoxNCLineBuilding.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelchkBoxNCLineBuilding));
            this.groupBoxNC.Text = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelGroupBoxNC));
            // Indexes 0 to 5 overwrite the six placeholder entries added in InitializeComponent,
            // in the same order. The list needs at least six items, or these assignments throw.
            chkListNCColumns.Items[0] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol0));
            chkListNCColumns.Items[1] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol1));
            chkListNCColumns.Items[2] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol2));
            chkListNCColumns.Items[3] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol3));
            chkListNCColumns.Items[4] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol4));
            chkListNCColumns.Items[5] = string.Format(_ResourceReader.GetString((int)LocalizedString.eLabelNCHeaderCol5));

            // We "layer on top" of mainForms config location file, we "layer on top we don't overwrite the last of the main one.
            Point savedLocation = this.Location;
            this.Location = Settings.Default.configurationViewLocation;

            // It is possible, through using dual monitor resolution switching, or using Windows remote to a machine with a smaller 
            // monitor resolution, we can have a previously saved location, which is on a screen which is no longer accessible.  
            // If that is the case, we shall just revert to the saved location based on this form when shown as the parent.

            Rectangle visibleScreen = formParent.GetWorkingArea();
            // Only a strip the height of the title bar is tested. The saved position is kept if
            // that strip touches the parent's working area at all. For example, if the working
            // area is 1920 pixels wide and the saved X is 2500, the strip misses it and the form
            // falls back.
            Rectangle topBarRect = new Rectangle(this.Location, new Size(this.Size.Width, SystemInformation.CaptionHeight));

            if (!visibleScreen.IntersectsWith(topBarRect))
            {
                this.Location = savedLocation;
            }
        }

        private void fontButton_Click(object sender, EventArgs e)
        {
            FontDialog dialog = new FontDialog();
            dialog.Font = fontButton.Font;

            // Any result other than Cancel counts as accepting the font.
            if (dialog.ShowDialog() != DialogResult.Cancel)
            {
                // Because of the OnPropertyChanged binding, assigning Font here also writes the
                // new font into Settings.Default.debuggerTextFont.
                fontButton.Font = dialog.Font;
                // Adjust button height to keep OK button from appearing over the Font button
                fontButton.Height = (Int32)(fontButton.Font.Height * 1.25);
                m_font = fontButton.Font;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Saving the location on both OK and Cancel means the dialog reopens where it was last
            // left.
            Settings.Default.configurationViewLocation = this.Location;
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            Settings.Default.configurationViewLocation = this.Location;
            this.DialogResult = DialogResult.Cancel;
            Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationForm));
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.textBoxDescription = new System.Windows.Forms.Label();
            this.chkBoxNCLineBuilding = new System.Windows.Forms.CheckBox();
            this.groupBoxNC = new System.Windows.Forms.GroupBox();
            this.chkListNCColumns = new System.Windows.Forms.CheckedListBox();
            this.fontButton = new System.Windows.Forms.Button();
            this.groupBoxNC.SuspendLayout();
            this.SuspendLayout();
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(212, 234);
            this.okButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 6;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(133, 234);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.AutoSize = true;
            this.textBoxDescription.Location = new System.Drawing.Point(10, 15);
            this.textBoxDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(65, 13);
            this.textBoxDescription.TabIndex = 4;
            this.textBoxDescription.Text = "Current Font";
            // 
            // chkBoxNCLineBuilding
            // 
            this.chkBoxNCLineBuilding.AutoSize = true;
            this.chkBoxNCLineBuilding.Location = new System.Drawing.Point(13, 46);
            this.chkBoxNCLineBuilding.Name = "chkBoxNCLineBuilding";
            this.chkBoxNCLineBuilding.Size = new System.Drawing.Size(154, 17);
            this.chkBoxNCLineBuilding.TabIndex = 7;
            this.chkBoxNCLineBuilding.Text = "Show expanded NC output";
            this.chkBoxNCLineBuilding.UseVisualStyleBackColor = true;
            // 
            // groupBoxNC
            // 
            this.groupBoxNC.Controls.Add(this.chkListNCColumns);
            this.groupBoxNC.Location = new System.Drawing.Point(13, 70);
            this.groupBoxNC.Name = "groupBoxNC";
            this.groupBoxNC.Size = new System.Drawing.Size(274, 159);
            this.groupBoxNC.TabIndex = 8;
            this.groupBoxNC.TabStop = false;
            this.groupBoxNC.Text = "NC Columns Visible";
            // 
            // chkListNCColumns
            // 
            this.chkListNCColumns.CheckOnClick = true;
            this.chkListNCColumns.Dock = System.Windows.Forms.DockStyle.Fill;
            this.chkListNCColumns.FormattingEnabled = true;
            this.chkListNCColumns.Items.AddRange(new object[] {
            "Line",
            "Stream",
            "NCI Line",
            "NC Output",
            "Post Block",
            "Trace"});
            this.chkListNCColumns.Location = new System.Drawing.Point(3, 16);
            this.chkListNCColumns.Name = "chkListNCColumns";
            this.chkListNCColumns.Size = new System.Drawing.Size(268, 139);
            this.chkListNCColumns.TabIndex = 1;
            // 
            // fontButton
            // 
            this.fontButton.AutoSize = true;
            this.fontButton.DataBindings.Add(new System.Windows.Forms.Binding("Font", global::MPDebugClient.Properties.Settings.Default, "debuggerTextFont", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fontButton.Font = global::MPDebugClient.Properties.Settings.Default.debuggerTextFont;
            this.fontButton.Location = new System.Drawing.Point(108, 11);
            this.fontButton.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.fontButton.Name = "fontButton";
            this.fontButton.Size = new System.Drawing.Size(179, 23);
            this.fontButton.TabIndex = 5;
            this.fontButton.Text = "Select Font";
            this.fontButton.UseVisualStyleBackColor = true;
            this.fontButton.Click += new System.EventHandler(this.fontButton_Click);
            // 
            // ConfigurationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(297, 268);
            this.Controls.Add(this.groupBoxNC);
            this.Controls.Add(this.chkBoxNCLineBuilding);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.fontButton);
            this.Controls.Add(this.textBoxDescription);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "ConfigurationForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Configuration";
            this.groupBoxNC.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }
}
