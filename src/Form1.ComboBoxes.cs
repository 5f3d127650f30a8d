/*
 * Keeps the form's combo boxes in step with text files under the program and data folders.
 * LoadComboBox reads a file line by line into a box, and SaveComboBox writes a box back out by
 * selecting each item in turn and reading its Text. The load routines pick a set of files by
 * registration state and skip any file that does not exist. The registered path also removes every
 * lesson found in the watch history from the lessons list before saving that list.
 * LLHTMLHistUpdate bolds a watched lesson's row in each of fifteen HTML lists and rewrites each
 * changed list at once. ResetSetting restores the four-line settings file, which supplies the
 * master index and the online flag.
 */
using System.Windows.Forms;
using Xceed.Zip;
using Xceed.FileSystem;
using Microsoft.VisualBasic.CompilerServices;
using AxWMPLib;
using System;
using Microsoft.VisualBasic;
using System.IO;

namespace TrainingInv2013
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Looks for the exact unbolded table row of the lesson in each of the fifteen HTML lists.
        /// Where the row is found, it wraps the lesson's shown text in &lt;b&gt; and &lt;/b&gt; and
        /// saves that list back to its LLAC{n}.html file. Because the lookup needs the plain row, a
        /// row that is already bolded no longer matches, so watching the same lesson again leaves
        /// it unchanged. Each list is checked on its own, so a lesson in several lists is bolded in
        /// each, and a lesson in none changes no file.
        /// </summary>
        private void LLHTMLHistUpdate(string TheLesson)
        {
            int Index = 0;
            int TheIndex = 0;
            string TempString2 = "";

            // Items.Contains compares whole strings, so the row must match character for
            // character, including the four leading spaces.
            if (LLHTMLComboBox1.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox1.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                // The row's string is fetched by selecting the item and reading Text, which leaves
                // this list's selection on the changed row.
                LLHTMLComboBox1.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox1.Text;
                // The first ';' ends the first of four &nbsp; entities, and 19 more characters
                // pass that ';' plus the other three (3 × 6), landing on the lesson's shown text.
                // For the row of "L2" the first ';' is at 30, so the insert point is 49, giving
                // &nbsp;&nbsp;&nbsp;&nbsp;<b>L2. This holds only when the lesson name contains no
                // ';', since the name also appears earlier, in the href.
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert2 = TempString2.Insert(TheIndex, "<b>");
                // The closing tag is searched for in the string that already holds <b>, so the
                // index is right for the second insert, and </b> lands just before </a>.
                TheIndex = insert2.IndexOf("</a>");
                TempString2 = insert2.Insert(TheIndex, "</b>");
                // Removing and then inserting at the same index keeps the row's place among the
                // list's lines, which SaveComboBox writes in item order.
                LLHTMLComboBox1.Items.RemoveAt(Index);
                LLHTMLComboBox1.Items.Insert(Index, TempString2);
                // The list is saved at once, so the file on disk matches the list after each
                // watched lesson.
                SaveComboBox(LLHTMLComboBox1, this.AppPath + "\\Support\\Control\\HTML\\LLAC1.html");
            }
            // Same steps for the second list and LLAC2.html; each later block differs only in its
            // list and file number.
            if (LLHTMLComboBox2.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox2.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox2.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox2.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert3 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert3.IndexOf("</a>");
                TempString2 = insert3.Insert(TheIndex, "</b>");
                LLHTMLComboBox2.Items.RemoveAt(Index);
                LLHTMLComboBox2.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox2, this.AppPath + "\\Support\\Control\\HTML\\LLAC2.html");
            }
            if (LLHTMLComboBox3.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox3.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox3.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox3.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert4 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert4.IndexOf("</a>");
                TempString2 = insert4.Insert(TheIndex, "</b>");
                LLHTMLComboBox3.Items.RemoveAt(Index);
                LLHTMLComboBox3.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox3, this.AppPath + "\\Support\\Control\\HTML\\LLAC3.html");
            }
            if (LLHTMLComboBox4.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox4.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox4.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox4.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert5 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert5.IndexOf("</a>");
                TempString2 = insert5.Insert(TheIndex, "</b>");
                LLHTMLComboBox4.Items.RemoveAt(Index);
                LLHTMLComboBox4.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox4, this.AppPath + "\\Support\\Control\\HTML\\LLAC4.html");
            }
            if (LLHTMLComboBox5.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox5.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox5.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox5.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert6 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert6.IndexOf("</a>");
                TempString2 = insert6.Insert(TheIndex, "</b>");
                LLHTMLComboBox5.Items.RemoveAt(Index);
                LLHTMLComboBox5.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox5, this.AppPath + "\\Support\\Control\\HTML\\LLAC5.html");
            }
            if (LLHTMLComboBox6.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox6.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox6.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox6.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert7 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert7.IndexOf("</a>");
                TempString2 = insert7.Insert(TheIndex, "</b>");
                LLHTMLComboBox6.Items.RemoveAt(Index);
                LLHTMLComboBox6.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox6, this.AppPath + "\\Support\\Control\\HTML\\LLAC6.html");
            }
            if (LLHTMLComboBox7.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox7.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox7.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox7.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert8 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert8.IndexOf("</a>");
                TempString2 = insert8.Insert(TheIndex, "</b>");
                LLHTMLComboBox7.Items.RemoveAt(Index);
                LLHTMLComboBox7.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox7, this.AppPath + "\\Support\\Control\\HTML\\LLAC7.html");
            }
            if (LLHTMLComboBox8.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox8.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox8.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox8.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert9 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert9.IndexOf("</a>");
                TempString2 = insert9.Insert(TheIndex, "</b>");
                LLHTMLComboBox8.Items.RemoveAt(Index);
                LLHTMLComboBox8.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox8, this.AppPath + "\\Support\\Control\\HTML\\LLAC8.html");
            }
            if (LLHTMLComboBox9.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox9.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox9.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox9.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert10 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert10.IndexOf("</a>");
                TempString2 = insert10.Insert(TheIndex, "</b>");
                LLHTMLComboBox9.Items.RemoveAt(Index);
                LLHTMLComboBox9.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox9, this.AppPath + "\\Support\\Control\\HTML\\LLAC9.html");
            }
            if (LLHTMLComboBox10.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox10.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox10.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox10.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert11 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert11.IndexOf("</a>");
                TempString2 = insert11.Insert(TheIndex, "</b>");
                LLHTMLComboBox10.Items.RemoveAt(Index);
                LLHTMLComboBox10.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox10, this.AppPath + "\\Support\\Control\\HTML\\LLAC10.html");
            }
            if (LLHTMLComboBox11.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox11.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox11.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox11.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert12 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert12.IndexOf("</a>");
                TempString2 = insert12.Insert(TheIndex, "</b>");
                LLHTMLComboBox11.Items.RemoveAt(Index);
                LLHTMLComboBox11.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox11, this.AppPath + "\\Support\\Control\\HTML\\LLAC11.html");
            }
            if (LLHTMLComboBox12.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox12.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox12.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox12.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert13 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert13.IndexOf("</a>");
                TempString2 = insert13.Insert(TheIndex, "</b>");
                LLHTMLComboBox12.Items.RemoveAt(Index);
                LLHTMLComboBox12.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox12, this.AppPath + "\\Support\\Control\\HTML\\LLAC12.html");
            }
            if (LLHTMLComboBox13.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox13.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox13.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox13.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert14 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert14.IndexOf("</a>");
                TempString2 = insert14.Insert(TheIndex, "</b>");
                LLHTMLComboBox13.Items.RemoveAt(Index);
                LLHTMLComboBox13.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox13, this.AppPath + "\\Support\\Control\\HTML\\LLAC13.html");
            }
            if (LLHTMLComboBox14.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox14.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox14.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox14.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert15 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert15.IndexOf("</a>");
                TempString2 = insert15.Insert(TheIndex, "</b>");
                LLHTMLComboBox14.Items.RemoveAt(Index);
                LLHTMLComboBox14.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox14, this.AppPath + "\\Support\\Control\\HTML\\LLAC14.html");
            }
            // Last of the fifteen lists; its number matches the fifteenth entry of
            // LLHTMLComboBoxes, which Form1_Load fills from LLAC15.html.
            if (LLHTMLComboBox15.Items.Contains("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>"))
            {
                // We know it is there so no error catch needed
                Index = LLHTMLComboBox15.Items.IndexOf("    <td><a href=\"" + TheLesson + ".htm\">&nbsp;&nbsp;&nbsp;&nbsp;" + TheLesson + "</a>&nbsp;</td>");
                LLHTMLComboBox15.SelectedIndex = Index;
                TempString2 = LLHTMLComboBox15.Text;
                TheIndex = checked(TempString2.IndexOf(";") + 19);
                string insert16 = TempString2.Insert(TheIndex, "<b>");
                TheIndex = insert16.IndexOf("</a>");
                TempString2 = insert16.Insert(TheIndex, "</b>");
                LLHTMLComboBox15.Items.RemoveAt(Index);
                LLHTMLComboBox15.Items.Insert(Index, TempString2);
                SaveComboBox(LLHTMLComboBox15, this.AppPath + "\\Support\\Control\\HTML\\LLAC15.html");
            }
        }
        /// <summary>
        /// Overwrites the file (append is false) with one line per item, in item order, each read
        /// by selecting its index and taking Text. An empty box gives an empty file, because the
        /// loop never runs. Afterwards the box's selection is left on its last item, so callers
        /// that want a particular selection must set it after saving. Any exception while opening
        /// or writing is caught: a message naming the file is shown and the method returns without
        /// rethrowing.
        /// </summary>
        private void SaveComboBox(ComboBox TheComboBox, string file)
        {
            // PURPOSE: To save the contents of any combo box into the file provided
            int TheIndex = 0, TheCount;
            string TheString;
            TheCount = TheComboBox.Items.Count;
            try
            {
                StreamWriter OutputFile = new StreamWriter(file, false);
                TheString = "";

                // TheCount doubles as the loop flag. With three items, indexes 0, 1 and 2 are
                // written, TheIndex becomes 3 and equals the count, and TheCount is set to 0 to
                // stop the loop.
                while (TheCount != 0)
                {
                    TheComboBox.SelectedIndex = TheIndex;
                    TheString = TheComboBox.Text;
                    OutputFile.WriteLine(TheString);
                    TheIndex = checked(TheIndex + 1);
                    if (TheCount == TheIndex)
                    {
                        TheCount = 0;
                    }
                }
                OutputFile.Close();
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                MessageBox.Show("The following file could not be saved to the hard drive. " + file, "File Not Saved");
                HideRegistration();
                ProjectData.ClearProjectError();
            }
        }
        /// <summary>
        /// Empties the six course lists but not the settings, super master or HTML lists. The
        /// ResetSetting call then rewrites Settings.txt with defaults, so a reload afterwards reads
        /// master index 0 and offline mode.
        /// </summary>
        private void ClearAllComboBoxes()
        {
            LessonsComboBox.Items.Clear();
            EncComboBox.Items.Clear();
            HistoryComboBox.Items.Clear();
            MasterComboBox.Items.Clear();
            MasterHistoryComboBox.Items.Clear();
            FileSizeComboBox.Items.Clear();
            ResetSetting();
        }
        /// <summary>
        /// Appends each non-blank line of the file to the box without clearing it first, so loading
        /// into a box that already holds items adds to them. File.OpenText throws if the file is
        /// missing and nothing here catches it; every caller shown checks File.Exists first.
        /// </summary>
        private void LoadComboBox(ComboBox TheComboBox, string file)
        {
            // This sub routine will load a combo box with the file specified
            string temp = "";
            StreamReader InputFile = System.IO.File.OpenText(file);
            while (InputFile.Peek() != -1)
            {
                temp = InputFile.ReadLine();
                // Blank lines are skipped, so a file of "A", "", "B" gives the items A and B.
                // ReadLine does not return null here because Peek has just reported another
                // character.
                if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(temp, "", false) != 0)
                {
                    TheComboBox.Items.Add(temp);
                }
            }
            InputFile.Close();
        }
        /// <summary>
        /// Replaces the settings list with four fixed lines and saves them to Settings.txt.
        /// LoadCourseComboBoxes reads the third line as the master index and the fourth as the
        /// online flag, so these defaults give index 0 and offline mode.
        /// </summary>
        private void ResetSetting()
        {
            SettingsComboBox.Items.Clear();
            SettingsComboBox.Items.Insert(0, "50");
            SettingsComboBox.Items.Insert(1, "1");
            SettingsComboBox.Items.Insert(2, "0");
            SettingsComboBox.Items.Insert(3, "0");
            SaveComboBox(SettingsComboBox, this.AppPath + "\\Support\\Control\\Settings.txt");
        }
        private void LoadSuperMasterComboBox()
        {
            // When online, the file is fetched first into the same Data path checked below. If the
            // download fails, DownloadFile reports it and any copy already on disk is still
            // loaded.
            if (this.WorkOnline)
            {
                DownloadFile(this.CourseAbbriviation + "SM01.ENCRYPTED");
            }
            if (System.IO.File.Exists(this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "SM01.ENCRYPTED"))
            {
                LoadComboBox(SuperMasterComboBox, this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "SM01.ENCRYPTED");
            }
        }
        /// <summary>
        /// Registered-course load: each list is filled from its file only when that file exists.
        /// The MM01 file feeds both the master list and the lessons list. The lessons list then
        /// loses every lesson already in the watch history and is saved to LessonsAC.txt, so that
        /// file holds only unwatched lessons.
        /// </summary>
        private void LoadLessonComboBoxes()
        {
            if (System.IO.File.Exists(this.CommonAppPath + "\\Support\\Data\\" + CourseAbbriviation + "ME01.ENCRYPTED"))
            {
                LoadComboBox(EncComboBox, CommonAppPath + "\\Support\\Data\\" + CourseAbbriviation + "ME01.ENCRYPTED");
                EncComboBox.SelectedIndex = 0;
            }
            if (System.IO.File.Exists(this.AppPath + "\\Support\\Control\\HISTORYAC.txt"))
            {
                LoadComboBox(HistoryComboBox, AppPath + "\\Support\\Control\\HISTORYAC.txt");
                HistoryComboBox.SelectedIndex = 0;
            }
            if (System.IO.File.Exists(this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MM01.ENCRYPTED"))
            {
                LoadComboBox(MasterComboBox, this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MM01.ENCRYPTED");
                // A stored master index outside the list, such as 3 for a three-item list, falls
                // back to the first item.
                if (TheMasterIndex >= 0 & TheMasterIndex < MasterComboBox.Items.Count)
                {
                    MasterComboBox.SelectedIndex = TheMasterIndex;
                }
                else
                {
                    MasterComboBox.SelectedIndex = 0;
                }
            }
            if (System.IO.File.Exists(AppPath + "\\Support\\Control\\MASTERHLAC.txt"))
            {
                LoadComboBox(MasterHistoryComboBox, AppPath + "\\Support\\Control\\MASTERHLAC.txt");
                MasterHistoryComboBox.SelectedIndex = 0;
            }
            if (System.IO.File.Exists(this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MS01.ENCRYPTED"))
            {
                LoadComboBox(FileSizeComboBox, this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MS01.ENCRYPTED");
                FileSizeComboBox.SelectedIndex = 0;
            }
            // Loaded after the master list and from the same file, so both lists start with the
            // same items before the history filter below runs.
            if (System.IO.File.Exists(this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MM01.ENCRYPTED"))
            {
                LoadComboBox(LessonsComboBox, this.CommonAppPath + "\\Support\\Data\\" + this.CourseAbbriviation + "MM01.ENCRYPTED");
            }
            // Walks the history from its last entry to its first, and each entry found in the
            // lessons list removes its first occurrence there. With lessons L1, L2, L3 and history
            // L2, the list becomes L1, L3; a history naming all three empties it. An empty history
            // skips the loop, and the walk leaves the history's selection on its first entry.
            int HistoryIndex = HistoryComboBox.Items.Count;
            int LessonIndex = 0;
            while (HistoryIndex != 0)
            {
                HistoryIndex = checked(HistoryIndex - 1);
                HistoryComboBox.SelectedIndex = HistoryIndex;
                if (LessonsComboBox.Items.Contains(HistoryComboBox.Text))
                {
                    LessonIndex = LessonsComboBox.Items.IndexOf(HistoryComboBox.Text);
                    LessonsComboBox.Items.RemoveAt(LessonIndex);
                }
            }
            // Saving leaves the lessons selection on the last item, so the first item is selected
            // again below whenever any remain.
            SaveComboBox(LessonsComboBox, this.AppPath + "\\Support\\Control\\LessonsAC.txt");
            if (LessonsComboBox.Items.Count != 0)
            {
                LessonsComboBox.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Trial load: lessons come from TrialAC.txt with no history filter, and the master and
        /// master history lists come from their trial files in the program folder. Missing files
        /// leave their lists empty, and selections are set only on lists that have items. A missing
        /// Trial.ENCRYPTED also disables the control panel.
        /// </summary>
        private void LoadTrialComboBoxes()
        {
            if (System.IO.File.Exists(this.AppPath + "\\Support\\Control\\TrialAC.txt"))
            {
                LoadComboBox(LessonsComboBox, this.AppPath + "\\Support\\Control\\TrialAC.txt");
                LessonsComboBox.SelectedIndex = 0;
            }
            

            if (System.IO.File.Exists(CommonAppPath + "\\Support\\Data\\Trial.ENCRYPTED"))
            {
                LoadComboBox(EncComboBox, CommonAppPath + "\\Support\\Data\\Trial.ENCRYPTED");
                EncComboBox.SelectedIndex = 0;
            }
            else
            {
                // Without the trial list, the panel holding the lessons list and Watched button is
                // disabled; the other lists still load.
                DeactivateControlPanel();
            }
            if (System.IO.File.Exists(AppPath + "\\Support\\Control\\TrialHistAC.txt"))
            {
                LoadComboBox(HistoryComboBox, AppPath + "\\Support\\Control\\TrialHistAC.txt");
                HistoryComboBox.SelectedIndex = 0;
            }
            if (System.IO.File.Exists(AppPath + "\\Support\\Control\\MasterTrialAC.txt"))
            {
                LoadComboBox(MasterComboBox, AppPath + "\\Support\\Control\\MasterTrialAC.txt");
            }
            // Unlike the registered path, this runs even when MasterTrialAC.txt is absent, so the
            // count check keeps an empty list from being given a selection.
            if (TheMasterIndex >= 0 & TheMasterIndex < MasterComboBox.Items.Count)
            {
                MasterComboBox.SelectedIndex = TheMasterIndex;
            }
            else if (MasterComboBox.Items.Count != 0)
            {
                MasterComboBox.SelectedIndex = 0;
            }
            if (System.IO.File.Exists(AppPath + "\\Support\\Control\\MasterTrialHistAC.txt"))
            {
                LoadComboBox(MasterHistoryComboBox, AppPath + "\\Support\\Control\\MasterTrialHistAC.txt");
            }
            if (MasterHistoryComboBox.Items.Count != 0)
            {
                MasterHistoryComboBox.SelectedIndex = 0;
            }

            // Like Trial.ENCRYPTED, this file is read from the data folder under CommonAppPath,
            // and its name begins with CourseAbbriviation.
            if (System.IO.File.Exists(CommonAppPath + "\\Support\\Data\\" + CourseAbbriviation + "TS01.ENCRYPTED"))
            {
                LoadComboBox(FileSizeComboBox, CommonAppPath + "\\Support\\Data\\" + CourseAbbriviation + "TS01.ENCRYPTED");
                FileSizeComboBox.SelectedIndex = 0;
            }
        }
    }
}
