/*
 * Builds and shows a fixed-size dialog with a white panel of labels, a help link and an OK button,
 * and checks the signing identity of an assembly before any instance is created. The static
 * constructor hashes that assembly's public key token and compares it with a stored value; it
 * loops on a mismatch. Each instance runs a startup warmup and PrepareForm, then lays out the
 * controls. Clicking the link opens a URL built from the link and info label texts, and falls back
 * to copying the link text.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace NorvaRo.Licensing.Interface
{
    using MemoryPatcher = global::Checks.MemoryPatcher;
    using MetadataHandles = global::Metadata.MetadataHandles;
    using StartupHost = global::Bootstrap.StartupHost;

    public partial class TrialAlreadyExistForm : Form
    {
        private IContainer components;
        private FlowLayoutPanel mainFlow;
        private Button okButton;
        private FlowLayoutPanel imagePanel;
        private Label imageLabel;
        private Label titleLabel;
        private Label messageLabel;
        private FlowLayoutPanel detailsPanel;
        private Label helpPageLabel;
        private LinkLabel helpPageLink;
        private Label infoLabel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// If MemoryPatcher.TryLoadPayload(12) returns true, the method returns at once and every
        /// control field stays null. Otherwise it suspends layout on all three panels and the form,
        /// applies resources keyed by DecryptText strings, wires the OK and link handlers, then
        /// resumes layout from the innermost panels outward.
        /// </summary>
        private void InitializeComponent()
        {
            if (MemoryPatcher.TryLoadPayload(12))
                return;
            ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (TrialAlreadyExistForm));
            this.mainFlow = new FlowLayoutPanel();
            this.imagePanel = new FlowLayoutPanel();
            this.imageLabel = new Label();
            this.titleLabel = new Label();
            this.messageLabel = new Label();
            this.detailsPanel = new FlowLayoutPanel();
            this.helpPageLabel = new Label();
            this.helpPageLink = new LinkLabel();
            this.infoLabel = new Label();
            this.okButton = new Button();
            this.mainFlow.SuspendLayout();
            this.imagePanel.SuspendLayout();
            this.detailsPanel.SuspendLayout();
            this.SuspendLayout();
            componentResourceManager.ApplyResources(this.mainFlow, MemoryPatcher.DecryptText(1108));
            this.mainFlow.Controls.Add(this.imagePanel);
            this.mainFlow.Controls.Add(this.okButton);
            this.mainFlow.Name = MemoryPatcher.DecryptText(1144);
            componentResourceManager.ApplyResources(this.imagePanel, MemoryPatcher.DecryptText(1180));
            this.imagePanel.BackColor = SystemColors.Window;
            this.imagePanel.Controls.Add(this.imageLabel);
            this.imagePanel.Controls.Add(this.titleLabel);
            this.imagePanel.Controls.Add(this.messageLabel);
            this.imagePanel.Controls.Add(this.detailsPanel);
            this.imagePanel.Controls.Add(this.infoLabel);
            this.imagePanel.Name = MemoryPatcher.DecryptText(1216);
            componentResourceManager.ApplyResources(this.imageLabel, MemoryPatcher.DecryptText(1252));
            this.imageLabel.Name = MemoryPatcher.DecryptText(1278);
            componentResourceManager.ApplyResources(this.titleLabel, MemoryPatcher.DecryptText(1304));
            this.titleLabel.Name = MemoryPatcher.DecryptText(1332);
            componentResourceManager.ApplyResources(this.messageLabel, MemoryPatcher.DecryptText(1360));
            this.messageLabel.Name = MemoryPatcher.DecryptText(1386);
            componentResourceManager.ApplyResources(this.detailsPanel, MemoryPatcher.DecryptText(1412));
            this.detailsPanel.Controls.Add(this.helpPageLabel);
            this.detailsPanel.Controls.Add(this.helpPageLink);
            this.detailsPanel.Name = MemoryPatcher.DecryptText(1448);
            componentResourceManager.ApplyResources(this.helpPageLabel, MemoryPatcher.DecryptText(1484));
            this.helpPageLabel.Name = MemoryPatcher.DecryptText(1504);
            componentResourceManager.ApplyResources(this.helpPageLink, MemoryPatcher.DecryptText(1524));
            this.helpPageLink.Name = MemoryPatcher.DecryptText(1540);
            this.helpPageLink.TabStop = true;
            this.helpPageLink.LinkClicked +=
                new LinkLabelLinkClickedEventHandler(this.OnHelpPageLinkClicked);
            componentResourceManager.ApplyResources(this.infoLabel, MemoryPatcher.DecryptText(1556));
            this.infoLabel.Name = MemoryPatcher.DecryptText(1586);
            componentResourceManager.ApplyResources(this.okButton, MemoryPatcher.DecryptText(1616));
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Name = MemoryPatcher.DecryptText(1626);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new EventHandler(this.OnOkButtonClick);
            this.AcceptButton = this.okButton;
            componentResourceManager.ApplyResources(this, MemoryPatcher.DecryptText(1636));
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mainFlow);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = MemoryPatcher.DecryptText(1650);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.mainFlow.ResumeLayout(false);
            this.mainFlow.PerformLayout();
            this.imagePanel.ResumeLayout(false);
            this.imagePanel.PerformLayout();
            this.detailsPanel.ResumeLayout(false);
            this.detailsPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// The warmup and PrepareForm both run before InitializeComponent, so neither can rely on
        /// the controls existing yet.
        /// </summary>
        public TrialAlreadyExistForm()
        {
            TrialAlreadyExistForm.RunStartupCheck();
            TrialAlreadyExistForm.PrepareForm(this);
            this.InitializeComponent();
        }

        private void OnOkButtonClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The URL is four parts in order: fixed text, link text, fixed text, info label text. If
        /// Process.Start throws for any reason, only the link text is copied to the clipboard.
        /// </summary>
        private void OnHelpPageLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                TrialAlreadyExistForm.OpenUrl(TrialAlreadyExistForm.ConcatStrings(MemoryPatcher.DecryptText(1696), TrialAlreadyExistForm.GetControlText(this.helpPageLink), MemoryPatcher.DecryptText(1714), TrialAlreadyExistForm.GetControlText(this.infoLabel)));
            }
            catch
            {
                TrialAlreadyExistForm.CopyToClipboard(TrialAlreadyExistForm.GetControlText(this.helpPageLink));
            }
        }

        static TrialAlreadyExistForm()
        {
            // Resolves the type for metadata token 33554436 and takes its assembly's public key
            // token. It Base64-encodes the token, hashes it with the salt, and compares the result
            // with the stored string. Any difference enters a loop that calls
            // VerifyAssemblyIdentity again and again.
            if (TrialAlreadyExistForm.IsTokenMismatch(TrialAlreadyExistForm.ComputeTokenHash(TrialAlreadyExistForm.ToBase64(TrialAlreadyExistForm.GetPublicKeyTokenOf(TrialAlreadyExistForm.GetAssemblyName(
                TrialAlreadyExistForm.GetTypeFromHandle(TrialAlreadyExistForm.GetTypeHandle(33554436)).Assembly))),
                "eksDAR3Wg"),
                "XVVHnl8QQGT5a7FN19wsH/i5DpOG4tNBV3wmW5zLV64="))
            {
                while (true)
                {
                    MemoryPatcher.VerifyAssemblyIdentity();
                }
            }
        }

        internal static void RunStartupCheck()
        {
            StartupHost.Warmup();
        }

        /// <summary>
        /// Each helper below casts its object arguments directly, so an argument of the wrong type
        /// throws InvalidCastException.
        /// </summary>
        internal static object GetControlText(object control)
        {
            return ((Control) control).Text;
        }

        internal static object ConcatStrings(object first, object second, object third, object fourth)
        {
            return string.Concat((string) first, (string) second, (string) third, (string) fourth);
        }

        internal static object OpenUrl(object url)
        {
            return Process.Start((string) url);
        }

        internal static void CopyToClipboard(object text)
        {
            Clipboard.SetText((string) text);
        }

        internal static RuntimeTypeHandle GetTypeHandle(int token)
        {
            return MetadataHandles.GetTypeHandleFromToken(token);
        }

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static object GetAssemblyName(object assembly)
        {
            return ((Assembly) assembly).GetName();
        }

        internal static object GetPublicKeyTokenOf(object assemblyName)
        {
            return ((AssemblyName) assemblyName).GetPublicKeyToken();
        }

        internal static object ToBase64(object bytes)
        {
            return Convert.ToBase64String((byte[]) bytes);
        }

        internal static object ComputeTokenHash(object text, object salt)
        {
            return MemoryPatcher.HashText((string) text, (string) salt);
        }

        internal static bool IsTokenMismatch(object actual, object expected)
        {
            // This is an ordinal string comparison, so a difference in case or a single character
            // counts as a mismatch.
            return (string) actual != (string) expected;
        }
    }
}
