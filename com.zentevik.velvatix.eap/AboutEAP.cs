/*
 * Shows an about box whose text area holds the localized application name and the version passed
 * to the constructor, filled in when the form loads. Double-clicking the form reveals two hidden
 * credit panels: one gets a fixed block of credit text, the other a list of names that a 70 ms
 * timer scrolls upward one pixel per tick. Both panels are painted directly through
 * CreateGraphics, which the system does not keep, so the paint handlers redraw the fixed text
 * after a repaint. The Ok button stops the timer, hides both panels and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using com.zentevik.velvatix.eap.EAPCommon;

namespace com.zentevik.velvatix.eap
{
    public partial class AboutEAP : Form
    {
        /// <summary>
        /// Assigned in AboutEAP_Load, so AddVersionNo must not run before the form has loaded.
        /// </summary>
        EAPLangManager _lm;
        String _VersionNo = "";
        EAPLanguage _sCurrentLanguage;
        Font fontCredit = new Font("Arial", 8);
        String sDevNames = "";
        List<string> alCreditNames;
        /// <summary>
        /// ptY is the vertical offset in pixels of the first scrolling name inside pnlCreditScrl;
        /// it starts at the panel's height, just below the visible area.
        /// </summary>
        int ptY, idxName;

        #region Constructor
        public AboutEAP(String VersionNo)
        {
            InitializeComponent();
            _VersionNo = VersionNo;
            
        }
        #endregion

        #region Loading
        private void AboutEAP_Load(object sender, EventArgs e)
        {
            _lm = EAPLangManager.Instance;
            _sCurrentLanguage = EAPLangManager.CurrentLanguage;
            
            // The culture is set before any lookup so that the title and the version text come
            // from the current language.
            _lm.setCulture(_sCurrentLanguage);
            this.Text = _lm.getString("MAINFORM_MENUITM_ABTMEDIAFRAME");
            AddVersionNo();
        }

        #endregion

        #region New Methods

        /// <summary>
        /// Method to display the application name and version.
        /// </summary>
        public void AddVersionNo()
        {
            // Gives the application name, a blank line, then the version label and the
            // constructor's version string on one line.
            this.rTxtVersion.Text = _lm.getString("APP_NAME") + "\n\n" 
                + _lm.getString("VERSION_INFO") + "    " + _VersionNo;
        }

        /// <summary>
        /// Describing Developers
        /// </summary>
        public void AddCredits()
        {
            sDevNames = "Credits:\n\nDeveloper 1: Ash Sample " +
                        "\nDeveloper 2: Quill Demo " +
                        "\nDeveloper 3: Fern Example " +
                        "\n";
            DrawDevNames();
            // Resets the scroll start on each double-click, so the names begin again from below
            // the panel's bottom edge.
            ptY = pnlCreditScrl.Height;

            // The list is built only on the first call, so repeated double-clicks do not add the
            // names again.
            if (alCreditNames == null)
            {
                alCreditNames = new List<string>();
                alCreditNames.Add("<The Loves>");
                alCreditNames.Add("Alex Placeholder");
                alCreditNames.Add("Blair Sample");
                alCreditNames.Add("Casey Demo");
                alCreditNames.Add("            ");
                alCreditNames.Add("<The Rememberable>");
                alCreditNames.Add("Drew Example");
                alCreditNames.Add("Eli Sample");
                alCreditNames.Add("Finn Demo");
                alCreditNames.Add("Gale Example");
                alCreditNames.Add("Harper Sample");
                alCreditNames.Add("Ira Demo");
                alCreditNames.Add("            ");
                alCreditNames.Add("<The Unforgettable>");
                alCreditNames.Add("Jules Example");
                alCreditNames.Add("Kai Sample");
                alCreditNames.Add("Lee Demo");
                alCreditNames.Add("Morgan Example");
                alCreditNames.Add("Noel Sample");
            }
        }

        void DrawDevNames()
        {
            // Text drawn this way is lost when the panel repaints, which is why AboutEAP_OnPaint
            // calls this again while the panel is visible.
            Graphics g = pnlDevCredits.CreateGraphics();
            // Clearing with the form's back colour first keeps successive draws from stacking on
            // top of each other.
            g.Clear(this.BackColor);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
            g.DrawString(sDevNames, fontCredit, Brushes.DimGray, new Point(0,0));
            g.Dispose();
        }
        #endregion

        #region Control Events

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The timer is stopped first so that no further tick draws on the panels while the
            // form closes.
            timerCredits.Enabled = false;
            pnlCreditScrl.Visible = false;
            pnlDevCredits.Visible = false;
            this.Close();
        }
        
        void timerCredits_Tick(object sender, EventArgs e)
        {
            Graphics g = pnlCreditScrl.CreateGraphics();
            g.Clear(this.BackColor);
            g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;

            // Entries sit 16 pixels apart, so with the 19 names the list has fully scrolled past
            // the top once ptY drops below -304. Starting from a panel height of 45, that takes
            // about 350 ticks, roughly 24 seconds at 70 ms, before the list starts again from the
            // bottom.
            if (ptY < -1 * (alCreditNames.Count * 16))
            {
                ptY = pnlCreditScrl.Height;
                idxName++;
            }

            for (int i = 0; i < alCreditNames.Count; i++)
            {
                g.DrawString(alCreditNames[i], fontCredit,
                    Brushes.DimGray, new Point(0, ptY + i * 16));
            }
            ptY--;
            g.Dispose();
        }

        private void AboutEAP_DoubleClick(object sender, EventArgs e)
        {
            // AddCredits must run before the timer starts, because the tick handler reads
            // alCreditNames and would fail while it is still null.
            this.AddCredits();
            pnlDevCredits.Visible = true;
            pnlCreditScrl.Visible = true;
            
            // Draws again now that the panel is visible; the draw inside AddCredits ran while the
            // panel was still hidden.
            DrawDevNames();
            
            timerCredits.Interval = 70;
            timerCredits.Enabled = true;
        }

        private void AboutEAP_OnPaint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // This restores the text drawn by DrawDevNames when the form or the credits panel
            // repaints, once the credits have been shown.
            if (pnlDevCredits.Visible)
                DrawDevNames();
        }

        #endregion Control Events
    }
}
