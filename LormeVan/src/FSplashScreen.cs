/*
 * Builds a borderless, topmost splash window whose background picture and caption are chosen from
 * the current settings, then decorated for the current day. The constructor picks the picture and
 * caption style from IsSecondHand, IsUniversalSplashScreen and FrontMode. LoadSpecialImage runs
 * from the form's Layout event and then applies, in turn, a custom caption, padding for line
 * breaks, a holiday badge or replacement picture, and country-specific badges. The caption label
 * and the badge picture box are both reparented onto the main picture box so their transparent
 * backgrounds show the picture. Closing the form disposes the displayed picture.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LormeVan.Resources;

namespace LormeVan
{
    public partial class FSplashScreen : Form
    {
        /// <summary>
        /// Chooses the main picture and caption. IsSecondHand takes precedence outright; otherwise
        /// a non-zero IsUniversalSplashScreen overrides FrontMode as the switch key. For example,
        /// IsUniversalSplashScreen 0 with FrontMode 3 shows vRestorane with Lang.ВРесторане, while
        /// IsUniversalSplashScreen 97 shows vIgrushkah whatever FrontMode holds.
        /// </summary>
        public FSplashScreen()
        {
            InitializeComponent();
            // A transparent control paints its parent's background, so with the form as parent the
            // label would show the form's white; reparenting onto the picture box lets the picture
            // show through. The designer location (0, 88) still fits because the picture box fills
            // the form from (0, 0).
            lblAdvName.Parent = pbSplashScreen;
            lblAdvName.BackColor = Color.Transparent;
            // FrontMode is reloaded from the stored setting here because it serves below as the
            // switch key whenever IsUniversalSplashScreen is 0.
            BusinesLogic.CurrentSettings_v2.FrontMode = BusinesLogic.CurrentSettings_v2.ToSetting("FrontMode");

            if (BusinesLogic.CurrentSettings_v2.IsSecondHand)
            {
                pbSplashScreen.Image = Properties.Resources.vButike;
                lblAdvName.Text = "в Секонд\nХенде";

                // Docking to fill and left-aligning with 25 pixels of left padding replaces the
                // designer's centered 9.75-point strip with a large left-hand caption; most cases
                // below repeat this same four-step restyle.
                lblAdvName.Dock = DockStyle.Fill;
                lblAdvName.Padding = new Padding(25, 0, 0, 0);
                lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            }
            else
            {
                // Zero in IsUniversalSplashScreen means no override, so FrontMode decides; any
                // other value is used directly, and a value with no matching case falls to
                // default.
                switch (BusinesLogic.CurrentSettings_v2.IsUniversalSplashScreen == 0 ? BusinesLogic.CurrentSettings_v2.FrontMode : BusinesLogic.CurrentSettings_v2.IsUniversalSplashScreen)
                {
                    case 92:
                        {
                            pbSplashScreen.Image = Properties.Resources.naSporte;
                            lblAdvName.Text = "в Спорттоварах";

                            lblAdvName.Dock = DockStyle.Fill;
                            lblAdvName.Padding = new Padding(25, 0, 0, 0);
                            lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                            lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));

                            break;
                        }
                    case 93:
                        pbSplashScreen.Image = Properties.Resources.vAuto;
                        lblAdvName.Text = "в Автомагазине";

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 94:
                        pbSplashScreen.Image = Properties.Resources.vApteke;
                        lblAdvName.Text = "в Аптеке";

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 95:
                        pbSplashScreen.Image = Properties.Resources.vZoo;
                        lblAdvName.Text = "в Зоомагазине";

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 96:
                        pbSplashScreen.Image = Properties.Resources.vPekarne;
                        lblAdvName.Text = "в Пекарне";

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 97:
                        pbSplashScreen.Image = Properties.Resources.vIgrushkah;
                        lblAdvName.Text = "в Игрушках";

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 98:
                        pbSplashScreen.Image = Properties.Resources.vButike;
                        lblAdvName.Text = Lang.ВБутике;

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    // Case 99 and default change only the picture and text, so the caption keeps
                    // the designer's centered, smaller style.
                    case 99:
                        pbSplashScreen.Image = Properties.Resources.TeltaRexUno;
                        lblAdvName.Text = Lang.ВМагазине;
                        break;
                    case 2:
                        pbSplashScreen.Image = Properties.Resources.naDostavke;
                        lblAdvName.Text = Lang.НаДоставке;

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 4:
                        pbSplashScreen.Image = Properties.Resources.naIgre;
                        lblAdvName.Text = Lang.НаИгре;

                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        break;
                    case 3:
                        pbSplashScreen.Image = Properties.Resources.vRestorane;
                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        lblAdvName.Text = Lang.ВРесторане;
                        break;
                    case 1:
                        pbSplashScreen.Image = Properties.Resources.vMagazine;
                        lblAdvName.Dock = DockStyle.Fill;
                        lblAdvName.Padding = new Padding(25, 0, 0, 0);
                        lblAdvName.TextAlign = ContentAlignment.MiddleLeft;
                        lblAdvName.Font = new System.Drawing.Font("Montserrat ExtraBold", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
                        lblAdvName.Text = Lang.ВМагазине;
                        break;
                    default:
                        pbSplashScreen.Image = Properties.Resources.TeltaRexUno;
                        lblAdvName.Text = Lang.ВМагазине;
                        break;
                }
            }

        }

        /// <summary>
        /// Adds bit 0x00020000 to the window class style on top of the flags the base Form
        /// computes, keeping those flags intact.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                var cp = base.CreateParams;

                cp.ClassStyle |= 0x00020000;

                return cp;
            }
        }

        /// <summary>
        /// Releases the picture the box holds when the form closes and clears the reference so
        /// nothing later draws a disposed image; when no image is set there is nothing to release.
        /// </summary>
        private void FSplashScreen_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (pbSplashScreen.Image == null)
                return;

            pbSplashScreen.Image.Dispose();
            pbSplashScreen.Image = null;
        }

        /// <summary>
        /// Applies the per-run decorations on top of the picture and caption the constructor chose,
        /// so it depends on the constructor having run; it is called from the form's Layout
        /// handler.
        /// </summary>
        private void LoadSpecialImage()
        {
            // A non-blank AppNameSplashScreen setting replaces the caption chosen in the
            // constructor; a blank or whitespace value keeps it.
            string customLabel = BusinesLogic.CurrentSettings_v2.ToSetting("AppNameSplashScreen");

            if (!string.IsNullOrWhiteSpace(customLabel))
            {
                lblAdvName.Text = customLabel;
            }

            // Turns the two characters backslash and n, as they appear in a typed setting value,
            // into a real line break, so A\nB typed in the setting shows as two lines.
            lblAdvName.Text = lblAdvName.Text.Replace("\\n", "\n");

            // Counts lines, not breaks: a caption with one break gives 2. A multi-line caption
            // gets 30 pixels of bottom padding unless IsUniversalSplashScreen is 99. The new
            // Padding also sets the left side to 25, replacing whatever the constructor set there.
            var newlinesNumber = lblAdvName.Text.Count(c => c == '\n') + 1;
            if (newlinesNumber > 1 && BusinesLogic.CurrentSettings_v2.IsUniversalSplashScreen != 99)
            {
                lblAdvName.Padding = new Padding(25, 0, 0, 30);
            }

            // Same reparenting as for the caption, so the badge's transparent background shows the
            // main picture; its designer location (12, 174) is now relative to the picture box,
            // which starts at (0, 0).
            pbSpecial.Parent = pbSplashScreen;
            pbSpecial.BackColor = System.Drawing.Color.Transparent;

            // Only Month and Day of these values are compared below, so their years never matter
            // and each check matches that day in every year.
            var m_1April = new DateTime(2020, 04, 01);
            var m_12April = new DateTime(2020, 04, 12);
            var m_1May = new DateTime(2020, 05, 1);
            var m_9May = new DateTime(2020, 05, 9);
            var m_12June = new DateTime(2020, 06, 12);
            var m_3sep = new DateTime(2021, 9, 3);

            var m_Uzbekistan = new DateTime(2025, 9, 1);

            // This chain is exclusive: at most one of these general decorations applies per run.
            if (DateTime.Now.Month == m_1April.Month && DateTime.Now.Day == m_1April.Day)
            {
                lblAdvName.Text = new string(lblAdvName.Text.Reverse().ToArray());
            }
            else if (DateTime.Now.Month == m_12April.Month && DateTime.Now.Day == m_12April.Day)
            {
                pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._12April;
            }
            else if (DateTime.Now.Month == m_3sep.Month && DateTime.Now.Day == m_3sep.Day)
            {
                pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources.September3;
            }
            else if (DateTime.Now.Month == 12 && (DateTime.Now.Day >= 25 && DateTime.Now.Day <= 29))
            {
                pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources.DedMoroz;
            }
            else if (DateTime.Now.Month == 12 && (DateTime.Now.Day >= 30 && DateTime.Now.Day <= 31))
            {
                // The badge is hidden, and the main picture and caption colour are replaced; in
                // year N the caption names N + 1.
                pbSpecial.Visible = false;
                pbSplashScreen.Image = LormeVan.Properties.Resources.vNovomGodu;
                lblAdvName.ForeColor = Color.Firebrick;
                lblAdvName.Text = string.Format("С Наступающим\n{0}", DateTime.Now.Year + 1);
            }
            else if (DateTime.Now.Month == 1 && DateTime.Now.Day == 1)
            {
                pbSpecial.Visible = false;
                pbSplashScreen.Image = LormeVan.Properties.Resources.vNovomGodu;
                lblAdvName.ForeColor = Color.Firebrick;
                // Here the caption names the current year rather than the next one, since the new
                // year has already begun.
                lblAdvName.Text = string.Format("С Новым Годом\n{0}", DateTime.Now.Year);
            }

            // Runs after the chain above whatever branch it took, so a country badge for the same
            // day would replace a general one. Country is cast to BusinesLogic.COUNTRY, and a
            // value with no case returns without a country badge.
            switch ((BusinesLogic.COUNTRY)BusinesLogic.CurrentSettings_v2.Country)
            {
                default:
                    return;
                case BusinesLogic.COUNTRY.Россия:
                    {
                        if (DateTime.Now.Month == m_1May.Month && DateTime.Now.Day == m_1May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._1May;
                        }
                        else if (DateTime.Now.Month == m_9May.Month && DateTime.Now.Day == m_9May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._9May;
                        }
                        else if (DateTime.Now.Month == m_12June.Month && DateTime.Now.Day == m_12June.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._12June;
                        }
                        break;
                    }
                case BusinesLogic.COUNTRY.Беларусь:
                    {
                        if (DateTime.Now.Month == m_1May.Month && DateTime.Now.Day == m_1May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._1May;
                        }
                        else if (DateTime.Now.Month == m_9May.Month && DateTime.Now.Day == m_9May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._9May;
                        }
                        break;
                    }
                case BusinesLogic.COUNTRY.Казахстан:
                    {
                        if (DateTime.Now.Month == m_9May.Month && DateTime.Now.Day == m_9May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._9May;
                        }
                        break;
                    }
                case BusinesLogic.COUNTRY.Узбекистан:
                    {
                        if (DateTime.Now.Month == m_9May.Month && DateTime.Now.Day == m_9May.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources._9May;
                        }
                        else if (DateTime.Now.Month == m_Uzbekistan.Month && DateTime.Now.Day == m_Uzbekistan.Day)
                        {
                            pbSpecial.BackgroundImage = global::LormeVan.Properties.Resources.uzbekistan0109;
                        }
                        break;
                    }
            }
        }

        private void pbSplashScreen_Layout(object sender, LayoutEventArgs e)
        {

        }

        /// <summary>
        /// Each layout pass of the form calls LoadSpecialImage; this is the point where it runs
        /// after the constructor.
        /// </summary>
        private void FSplashScreen_Layout(object sender, LayoutEventArgs e)
        {
            LoadSpecialImage();
        }
    }
}
