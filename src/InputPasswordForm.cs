/*
 * Asks for the programming password in a modal dialog of at most 16 characters. OK stores the text
 * in the shared device row and closes with OK; Cancel closes with Cancel.
 */
using System;
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class InputPasswordForm : Form
    {
        public InputPasswordForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 点击确定时保存输入的密码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            // Row 0 always exists because CreateDeviceInfo adds exactly one row.
            MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"] = textBox_Password.Text;
            this.DialogResult = DialogResult.OK;
        }
    }
}
