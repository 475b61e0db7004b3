using System;
using System.Drawing;
using System.Globalization;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Cysaren.License.Validation.UI
{
    /// <summary>
    /// Opens the license dialogs: the key dialog sends an entered key to the license manager; the
    /// trial expired dialog offers the key dialog.
    /// </summary>
    public class DialogFactory
    {
        private readonly string m_LicenseDocument;
        private readonly ILicenseManager m_LicenseManager;

        public DialogFactory(string pLicenseDocument, ILicenseManager pLicenseManager)
        {
            m_LicenseDocument = pLicenseDocument;
            m_LicenseManager = pLicenseManager;
        }

        /// <summary>
        /// Returns OK only when the manager reports a valid license for the entered key.
        /// </summary>
        public DialogResult OpenLicenseKeyDialog(ILicenseInformation pLicenseInformation, bool pShowLicenseDocument)
        {
            using (var form = CreateForm("License key", Describe(pLicenseInformation), pShowLicenseDocument, out var keyBox))
            {
                if (form.ShowDialog() != DialogResult.OK || keyBox.Text.Trim().Length == 0)
                    return DialogResult.Cancel;

                var result = Task.Run(() => m_LicenseManager.ActivateKeyAsync(keyBox.Text.Trim())).Result;
                if (result.State == LicenseState.Valid || result.State == LicenseState.PartiallyValid)
                    return DialogResult.OK;

                MessageBox.Show("The license key was refused (" + result.State + ").", "License key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Tells that the trial has expired and offers the key dialog.
        /// </summary>
        public DialogResult OpenTrialExpiredDialog(ILicenseInformation pLicenseInformation, int pArticleNumber)
        {
            string text = string.Format(CultureInfo.CurrentCulture, "The trial of article {0} has expired.", pArticleNumber)
                + Environment.NewLine + Describe(pLicenseInformation);
            if (MessageBox.Show(text + Environment.NewLine + "Enter a license key now?", "Trial expired",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                return DialogResult.Cancel;

            return OpenLicenseKeyDialog(pLicenseInformation, false);
        }

        private static string Describe(ILicenseInformation pLicenseInformation)
        {
            return string.Format(CultureInfo.CurrentCulture, "License: {0}, {1}, expires {2}", pLicenseInformation.Type,
                pLicenseInformation.State, pLicenseInformation.ExpirationDate?.ToString("d", CultureInfo.CurrentCulture) ?? "never");
        }

        private Form CreateForm(string pTitle, string pText, bool pShowLicenseDocument, out TextBox pKeyBox)
        {
            var form = new Form { Text = pTitle, ClientSize = new Size(480, pShowLicenseDocument ? 320 : 120), FormBorderStyle = FormBorderStyle.FixedDialog };
            var label = new Label { Text = pText, Location = new Point(8, 8), Size = new Size(464, 20) };
            pKeyBox = new TextBox { Location = new Point(8, 32), Size = new Size(464, 20) };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(316, form.ClientSize.Height - 32) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(397, form.ClientSize.Height - 32) };
            form.Controls.AddRange(new Control[] { label, pKeyBox, ok, cancel });
            if (pShowLicenseDocument)
            {
                form.Controls.Add(new TextBox { Text = m_LicenseDocument, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical,
                    Location = new Point(8, 60), Size = new Size(464, 210) });
            }
            form.AcceptButton = ok;
            form.CancelButton = cancel;
            return form;
        }
    }
}
