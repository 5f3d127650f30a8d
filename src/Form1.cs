/*
 * Builds a small window with the lessons list and Watched button in a control panel, history and
 * master lists, a Reset button and an unregistered-trial note, plus unattached lists that only
 * hold data. On load it reads the settings, loads each HTML list whose file exists, checks
 * registration, and then loads the course lists and the super master list. Watched records the
 * chosen lesson in the history file and bolds it in the HTML lists. Reset restores default
 * settings and reloads the course lists.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace TrainingInv2013
{
    public partial class Form1 : Form
    {
        internal string AppPath = Application.StartupPath;
        internal string CommonAppPath = Application.StartupPath;
        internal string CourseAbbriviation = "AC";
        /// <summary>
        /// Read from the application settings. DownloadFile appends the file name directly, so a
        /// base ending in a slash yields base + "ACSM01.ENCRYPTED".
        /// </summary>
        internal string DownloadURL = ConfigurationManager.AppSettings["DownloadURL"];
        internal bool WorkOnline;
        internal bool Registered;
        internal int TheMasterIndex;

        internal Panel ControlPanel;
        internal Panel RegistrationPanel;
        internal Label RegistrationLabel;
        internal Button WatchedButton;
        internal Button ResetButton;
        internal ComboBox LessonsComboBox, HistoryComboBox, MasterComboBox;
        internal ComboBox EncComboBox, FileSizeComboBox, MasterHistoryComboBox, SettingsComboBox, SuperMasterComboBox;
        internal ComboBox LLHTMLComboBox1, LLHTMLComboBox2, LLHTMLComboBox3, LLHTMLComboBox4, LLHTMLComboBox5,
            LLHTMLComboBox6, LLHTMLComboBox7, LLHTMLComboBox8, LLHTMLComboBox9, LLHTMLComboBox10,
            LLHTMLComboBox11, LLHTMLComboBox12, LLHTMLComboBox13, LLHTMLComboBox14, LLHTMLComboBox15;
        /// <summary>
        /// Same order as the numbered fields. Form1_Load maps position n (counting from 1) to
        /// LLAC{n}.html, which must match the file LLHTMLHistUpdate saves each numbered list to.
        /// </summary>
        internal ComboBox[] LLHTMLComboBoxes;

        public Form1()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.ControlPanel = new Panel();
            this.RegistrationPanel = new Panel();
            this.RegistrationLabel = new Label();
            this.WatchedButton = new Button();
            this.ResetButton = new Button();
            this.LessonsComboBox = new ComboBox();
            this.HistoryComboBox = new ComboBox();
            this.MasterComboBox = new ComboBox();
            // Hidden lists: created but never added to the form
            this.EncComboBox = new ComboBox();
            this.FileSizeComboBox = new ComboBox();
            this.MasterHistoryComboBox = new ComboBox();
            this.SettingsComboBox = new ComboBox();
            this.SuperMasterComboBox = new ComboBox();
            this.LLHTMLComboBoxes = new ComboBox[] {
                this.LLHTMLComboBox1 = new ComboBox(), this.LLHTMLComboBox2 = new ComboBox(),
                this.LLHTMLComboBox3 = new ComboBox(), this.LLHTMLComboBox4 = new ComboBox(),
                this.LLHTMLComboBox5 = new ComboBox(), this.LLHTMLComboBox6 = new ComboBox(),
                this.LLHTMLComboBox7 = new ComboBox(), this.LLHTMLComboBox8 = new ComboBox(),
                this.LLHTMLComboBox9 = new ComboBox(), this.LLHTMLComboBox10 = new ComboBox(),
                this.LLHTMLComboBox11 = new ComboBox(), this.LLHTMLComboBox12 = new ComboBox(),
                this.LLHTMLComboBox13 = new ComboBox(), this.LLHTMLComboBox14 = new ComboBox(),
                this.LLHTMLComboBox15 = new ComboBox() };
            //
            // ControlPanel
            //
            this.ControlPanel.Location = new Point(12, 12);
            this.ControlPanel.Size = new Size(360, 40);
            this.ControlPanel.Controls.Add(this.LessonsComboBox);
            this.ControlPanel.Controls.Add(this.WatchedButton);
            this.LessonsComboBox.Location = new Point(0, 8);
            this.LessonsComboBox.Size = new Size(270, 21);
            this.WatchedButton.Location = new Point(280, 6);
            this.WatchedButton.Size = new Size(75, 23);
            this.WatchedButton.Text = "Watched";
            this.WatchedButton.Click += new EventHandler(this.WatchedButton_Click);
            //
            // HistoryComboBox, MasterComboBox, ResetButton
            //
            this.HistoryComboBox.Location = new Point(12, 60);
            this.HistoryComboBox.Size = new Size(270, 21);
            this.MasterComboBox.Location = new Point(12, 90);
            this.MasterComboBox.Size = new Size(270, 21);
            this.ResetButton.Location = new Point(292, 88);
            this.ResetButton.Size = new Size(75, 23);
            this.ResetButton.Text = "Reset";
            this.ResetButton.Click += new EventHandler(this.ResetButton_Click);
            //
            // RegistrationPanel
            //
            this.RegistrationPanel.Location = new Point(12, 120);
            this.RegistrationPanel.Size = new Size(360, 30);
            this.RegistrationPanel.Controls.Add(this.RegistrationLabel);
            this.RegistrationLabel.AutoSize = true;
            this.RegistrationLabel.Location = new Point(0, 8);
            this.RegistrationLabel.Text = "This copy is an unregistered trial.";
            //
            // Form1
            //
            this.ClientSize = new Size(384, 161);
            this.Controls.Add(this.ControlPanel);
            this.Controls.Add(this.HistoryComboBox);
            this.Controls.Add(this.MasterComboBox);
            this.Controls.Add(this.ResetButton);
            this.Controls.Add(this.RegistrationPanel);
            this.Text = "TrainingInv2013";
            this.Load += new EventHandler(this.Form1_Load);
        }

        /// <summary>
        /// Settings come first because LoadCourseComboBoxes reads their third and fourth items.
        /// Registered is set before that call because it decides between the registered and trial
        /// loaders.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {
            if (System.IO.File.Exists(this.AppPath + "\\Support\\Control\\Settings.txt"))
            {
                LoadComboBox(SettingsComboBox, this.AppPath + "\\Support\\Control\\Settings.txt");
            }
            else
            {
                ResetSetting();
            }
            int n = 0;
            foreach (ComboBox TheComboBox in this.LLHTMLComboBoxes)
            {
                n = checked(n + 1);
                if (System.IO.File.Exists(this.AppPath + "\\Support\\Control\\HTML\\LLAC" + n + ".html"))
                {
                    LoadComboBox(TheComboBox, this.AppPath + "\\Support\\Control\\HTML\\LLAC" + n + ".html");
                }
            }
            this.Registered = RegistrationServer.IsRegistered(this.CourseAbbriviation);
            if (this.Registered)
            {
                HideRegistration();
            }
            LoadCourseComboBoxes();
            LoadSuperMasterComboBox();
        }

        private void LoadCourseComboBoxes()
        {
            // The settings in force: third line the master index, fourth line "1" to work online
            this.TheMasterIndex = Conversions.ToInteger(SettingsComboBox.Items[2]);
            this.WorkOnline = Operators.CompareString(Conversions.ToString(SettingsComboBox.Items[3]), "1", false) == 0;
            if (this.Registered)
            {
                LoadLessonComboBoxes();
            }
            else
            {
                LoadTrialComboBoxes();
            }
        }

        /// <summary>
        /// Appends the selected lesson text to the history and saves it to the history file for the
        /// current mode, the one the matching loader reads. The lessons list itself does not change
        /// until the next load.
        /// </summary>
        private void WatchedButton_Click(object sender, EventArgs e)
        {
            string TheLesson = LessonsComboBox.Text;
            HistoryComboBox.Items.Add(TheLesson);
            SaveComboBox(HistoryComboBox, this.AppPath + "\\Support\\Control\\" + (this.Registered ? "HISTORYAC.txt" : "TrialHistAC.txt"));
            LLHTMLHistUpdate(TheLesson);
        }

        /// <summary>
        /// Lists are cleared before reloading because LoadComboBox appends; the super master and
        /// HTML lists are left as they are.
        /// </summary>
        private void ResetButton_Click(object sender, EventArgs e)
        {
            ClearAllComboBoxes();
            LoadCourseComboBoxes();
        }

        private void DeactivateControlPanel()
        {
            ControlPanel.Enabled = false;
        }

        private void HideRegistration()
        {
            RegistrationPanel.Visible = false;
        }

        /// <summary>
        /// Overwrites any existing copy with the downloaded bytes; a failure shows a message and is
        /// not rethrown.
        /// </summary>
        private void DownloadFile(string name)
        {
            // PURPOSE: To fetch a course file from the download address into Support\Data
            try
            {
                byte[] TheData = new WebClient().DownloadData(this.DownloadURL + name);
                System.IO.File.WriteAllBytes(this.CommonAppPath + "\\Support\\Data\\" + name, TheData);
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("The following file could not be downloaded. " + name, "File Not Downloaded");
                ProjectData.ClearProjectError();
            }
        }
    }
}
