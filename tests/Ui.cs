using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClientProgrammingSoftwave;
using ClientProgrammingSoftwave.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Drives the program as a user would: opens the main window, clicks one of its buttons and answers
/// each window that opens next from a timer, in order. An answer is a button's text; "×" closes the
/// window at once, as its close box does; any other text is typed into the window's text box before
/// its accept button is clicked. A window is answered once all its buttons are enabled.
/// </summary>
static class Ui
{
    /// <summary>
    /// The channel rows the main window's grid showed when the last run ended.
    /// </summary>
    public static int ShownChannels;

    /// <summary>
    /// A fresh radio on the selected port, and the device table's defaults.
    /// </summary>
    public static void Reset()
    {
        Radio.Current = new Radio();
        MainForm.comPort = Radio.PortName;
        foreach (System.Data.DataColumn column in MainForm.dtDeviceInfo.Columns)
        {
            MainForm.dtDeviceInfo.Rows[0][column] = column.DefaultValue;
        }
    }

    /// <summary>
    /// Returns what each answered window showed: a message box's text, or another window's title.
    /// </summary>
    public static List<string> Run(string mainButton, params string[] answers)
    {
        List<string> seen = new List<string>();
        Exception error = null;
        Thread thread = new Thread(() =>
        {
            try
            {
                RunOn(seen, mainButton, answers);
            }
            catch (Exception ex)
            {
                error = ex;
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(30)), "timed out; answered: " + string.Join(" | ", seen));
        Assert.Null(error);
        return seen;
    }

    static void RunOn(List<string> seen, string mainButton, string[] answers)
    {
        Queue<string> queue = new Queue<string>(answers);
        bool pending = false;
        using (MainForm main = new MainForm())
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                if (pending || top == null || top == main || queue.Count == 0
                    || (queue.Peek() != "×" && top.Controls.OfType<Button>().Any(b => !b.Enabled)))
                {
                    return;
                }
                string answer = queue.Dequeue();
                // Mono's message box keeps its text in this field.
                FieldInfo text = top.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                seen.Add(text != null ? (string)text.GetValue(top) : top.Text);
                Button button = top.Controls.OfType<Button>().FirstOrDefault(b => b.Text == answer);
                if (button == null && answer != "×")
                {
                    top.Controls.OfType<TextBox>().First().Text = answer;
                    button = (Button)top.AcceptButton;
                }
                pending = true;
                top.BeginInvoke(new Action(() =>
                {
                    pending = false;
                    if (button != null)
                    {
                        button.PerformClick();
                    }
                    else
                    {
                        top.Close();
                    }
                }));
            };
            main.Show();
            timer.Start();
            ((Button)main.Controls[mainButton]).PerformClick();
            // Less the grid's row for a new entry.
            ShownChannels = ((DataGridView)main.Controls["dataGridView_Channel"]).Rows.Count - 1;
        }
    }
}
