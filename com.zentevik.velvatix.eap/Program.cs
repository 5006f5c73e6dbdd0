using System;
using System.Windows.Forms;
using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap
{
    static class Program
    {
        /// <summary>
        /// Opens the database in the program data folder and runs the main window; without a
        /// database it says so and ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            if (!UILogic.Instance.IsDBOpen)
            {
                MessageBox.Show(EAPLangManager.Instance.getString("MAINFORM_MSG_DB_NOT_OPEN"),
                    EAPLangManager.Instance.getString("APP_NAME"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Application.Run(new EAPMainForm());
        }
    }
}
