/*
 * Wraps WinForms message boxes and process start for the rest of the program. Every dialog is
 * titled with Application.ProductName, and errors show only the exception's message. ShowQuestion
 * turns a Yes/No box into a bool that is true only for Yes.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace XSystem.Core
{
    public static class CoreTools
    {
        public static void ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void ShowInfo(string message)
        {
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static bool ShowQuestion(string message)
        {
            return MessageBox.Show(message, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        public static void RunProcess(string fileName)
        {
            Process.Start(fileName);
        }
    }
}
