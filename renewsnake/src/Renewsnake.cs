/*
 * Checks a remote version text and, if the user accepts, shows a progress form that downloads the
 * installer. CheckVersion runs before ShowDialog, so the download only starts after a differing
 * version has been confirmed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Net;

namespace renewsnake
{
    public class Renewsnake
    {
        /// <summary>
        /// Returns true only when the dialog ends with OK; the form is created and disposed even
        /// when the check declines.
        /// </summary>
        public static bool Update(string progname, string version, string location)
        {
            using (frmProgress frm = new frmProgress())
            {
                frm.progname = progname;
                frm.location = location;
                if (!CheckVersion(progname, version))
                    return false;
                return frm.ShowDialog() == DialogResult.OK;
            }
        }

        private static bool CheckVersion(string progname, string version)
        {
            using (WebClient wc = new WebClient())
            {
                try
                {
                    byte[] data = wc.DownloadData(string.Format(Const.URL_VERSION, progname));
                    string ver = Encoding.ASCII.GetString(data).Trim();
                    // This is a plain string comparison, so any difference counts as an update,
                    // such as "1.2" against "1.2.0" or an older remote version.
                    if (ver != version)
                    {
                        if (MessageBox.Show("Обновить программу на версию " + ver + " ?", "Вопрос", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            return false;
                    }
                    else
                    {
                        MessageBox.Show("У вас установлена послендняя версия программы.", "Обновление", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                catch (Exception e)
                {
                    MessageBox.Show("При проверки обновления возникло исключение: "+e.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            return true;
        }
    }
}
