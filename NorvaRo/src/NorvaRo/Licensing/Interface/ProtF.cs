using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvaRo.Licensing.Interface
{
    /// <summary>
    /// Licence dialog shown by CProtG.CProtGManage: the protection state from GetSystemInfo, and
    /// the licence operations of ProtTools. mustReInit is set when an operation succeeded, so the
    /// caller checks the licence again.
    /// </summary>
    public class ProtF : Form
    {
        /// <summary>
        /// RunOperation is the only place that sets this, and only to true on a zero result. Once
        /// set, it stays true for the life of the dialog.
        /// </summary>
        public bool mustReInit;

        private ProtStruct protStruct;
        private ProtTools protTools;
        private ListBox infoList;
        private TextBox userCodeBox;
        private TextBox emailBox;

        public ProtF(ProtStruct pStr, ProtTools pTools)
        {
            protStruct = pStr;
            protTools = pTools;
            mustReInit = false;

            Text = ProtMessages.TXT_ProtF_Title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(520, 420);

            infoList = new ListBox();
            // With OwnerDrawFixed the list paints no text itself. OnDrawInfoItem must draw every
            // line, and all lines share one item height.
            infoList.DrawMode = DrawMode.OwnerDrawFixed;
            infoList.DrawItem += OnDrawInfoItem;
            infoList.SetBounds(10, 10, 500, 250);
            Controls.Add(infoList);

            // The box starts from the static USER_CODE_VAL, which OnActivate writes back, so the
            // last entered code appears the next time the dialog opens.
            userCodeBox = AddInput(ProtMessages.TXT_ProtF_UserCode, 270, ProtStruct.USER_CODE_VAL);
            emailBox = AddInput(ProtMessages.TXT_ProtF_Email, 300, "");

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.SetBounds(10, 340, 500, 70);
            buttons.Controls.Add(NewButton(ProtMessages.TXT_BTN_Activate, OnActivate));
            buttons.Controls.Add(NewButton(ProtMessages.TXT_BTN_Trial, OnTrial));
            // The anonymous delegates call the ProtTools operation at click time, not when the
            // button is built.
            buttons.Controls.Add(NewButton(ProtMessages.TXT_BTN_Borrow, delegate { RunOperation(protTools.BorrowProt()); }));
            buttons.Controls.Add(NewButton(ProtMessages.TXT_BTN_Return, delegate { RunOperation(protTools.ReturnProt()); }));
            buttons.Controls.Add(NewButton(ProtMessages.TXT_BTN_Deactivate, delegate { RunOperation(protTools.StopProt()); }));
            Button closeButton = NewButton(ProtMessages.TXT_BTN_Close, delegate { Close(); });
            // Together with CancelButton, this lets Escape close the dialog as well as the button.
            closeButton.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(closeButton);
            CancelButton = closeButton;
            Controls.Add(buttons);

            ShowInfo();
        }

        private TextBox AddInput(string caption, int top, string value)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(10, top + 3, 120, 20);
            Controls.Add(label);
            TextBox box = new TextBox();
            box.Text = value;
            box.SetBounds(140, top, 370, 20);
            Controls.Add(box);
            return box;
        }

        private static Button NewButton(string text, EventHandler onClick)
        {
            Button button = new Button();
            button.Text = text;
            button.AutoSize = true;
            button.Click += onClick;
            return button;
        }

        /// <summary>
        /// One line per GetSystemInfo entry, green while the licence is initialised, red otherwise.
        /// If the information cannot be read (it needs the hardware id), the reason is shown in red.
        /// </summary>
        private void ShowInfo()
        {
            string[] info;
            int len;
            // Clearing first makes each refresh after an operation replace the lines instead of
            // appending to them.
            infoList.Items.Clear();
            try
            {
                protTools.GetSystemInfo(out info, out len);
            }
            catch (Exception ex)
            {
                infoList.Items.Add(new MyListBoxItem(Color.DarkRed, ex.Message));
                return;
            }
            Color color = protStruct.GLOBAL_INIT_OK ? Color.DarkGreen : Color.DarkRed;
            // The loop is bounded by len, not info.Length, so len must not exceed the array
            // length.
            for (int i = 0; i < len; i++)
            {
                infoList.Items.Add(new MyListBoxItem(color, info[i]));
            }
        }

        private void OnDrawInfoItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is -1 when a draw event arrives with no item, so only the background is
            // painted.
            if (e.Index >= 0)
            {
                MyListBoxItem item = (MyListBoxItem)infoList.Items[e.Index];
                using (Brush brush = new SolidBrush(item.ItemColor))
                {
                    e.Graphics.DrawString(item.Message, e.Font, brush, e.Bounds);
                }
            }
        }

        private void OnActivate(object sender, EventArgs e)
        {
            ProtStruct.USER_CODE_VAL = userCodeBox.Text.Trim();
            RunOperation(protTools.ActivateProt());
        }

        private void OnTrial(object sender, EventArgs e)
        {
            string email = emailBox.Text.Trim();
            try
            {
                // The address object is built only to check the text and is then discarded.
                new System.Net.Mail.MailAddress(email);
            }
            catch (FormatException)
            {
                ProtTools.ErrorMessage(ProtTools.ErrId.ERR_BadMail, "", "");
                return;
            }
            // The same validated address is passed as both arguments.
            RunOperation(protTools.TrialProt(email, email));
        }

        /// <summary>
        /// The ProtTools operations return 0 on success and 1 on failure; they show their own
        /// error messages.
        /// </summary>
        private void RunOperation(int result)
        {
            // A non-zero result leaves mustReInit as it was, so an earlier success stays recorded.
            if (result == 0)
            {
                mustReInit = true;
            }
            // The list is refreshed after failures too, so it always reflects the state after the
            // last operation.
            ShowInfo();
        }
    }
}
