/*
 * A Windows Forms window where the user opens a perforation text from a file or from database
 * records, checks it, and saves it back or writes an error report. Every path into the editor goes
 * through Perforation.Parse, and a header without a station name stops the path. CurrentInfo holds
 * the database record that Save, Save As and the error report work on. CurrentPerfo holds the last
 * parsed result, which the error report needs. statusActual and the TextChanged handler clear the
 * shown errors once the user edits a checked text. Text is read and written in code page 866, but
 * the error report is written in 1251.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using PerfoCheck.Controls;
using PerfoCheck.Properties;
using PerfoDataModel;
using PerfoCheck.DataAccess;
using PerfoCheck.DataAccess.Models;

namespace PerfoCheck
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Month names for the error report's title, indexed by month minus one, so index 0 is
        /// month 1.
        /// </summary>
        List<string> months = new List<string>()
                                {  "Январь",
                                    "Февраль",
                                    "Март",
                                    "Апрель",
                                    "Май",
                                    "Июнь",
                                    "Июль",
                                    "Августь",
                                    "Сентябрь",
                                    "Октябрь",
                                    "Ноябрь",
                                    "Декабрь"
                                };

        public MainForm()
        {
            // Configure runs here, before any handler can open a session through
            // Configurator.SessionFactory.
            InitializeComponent();
            Configurator.Configure();
            // The three save items stay disabled until a file name is set or a database record is
            // picked.
            SaveToolStripMenuItem.Enabled = false;
            SaveAsToolStripMenuItem.Enabled = false;
            SaveAsErrorsToolStripMenuItem.Enabled = false;
        }
        # region Window Callbacks

        private void OpenFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ofd.ShowDialog() == DialogResult.OK)
                if (ofd.FileName != "")
                {
                    // The FileName setter enables the save items before the file is read, so they
                    // stay enabled even if reading fails.
                    FileName = ofd.FileName;
                    OpenFilePerforation(ofd.FileName);

                }
        }
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Restores the window's size, position and state saved by MainForm_FormClosing on the
            // previous run.
            Size = Settings.Default.MainWindowSize;
            Location = Settings.Default.MainWindowLocation;
            WindowState = Settings.Default.MainWindowState;

            ErrorView1.PerfoErrorClicked += OnGotoError;
            // Index 0 of GetCommandLineArgs is the program itself, so index 1 is the first
            // argument, which is opened as a perforation file.
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                string fileName = Environment.GetCommandLineArgs()[1];
                FileName = fileName;
                OpenFilePerforation(fileName);
            }
        }



        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Settings.Default.MainWindowState = WindowState;
            // A maximized or minimized window stores RestoreBounds, so the next start restores the
            // normal size and position, not the full screen.
            if (WindowState == FormWindowState.Normal)
            {
                Settings.Default.MainWindowSize = Size;
                Settings.Default.MainWindowLocation = Location;
            }
            else
            {
                Settings.Default.MainWindowSize = RestoreBounds.Size;
                Settings.Default.MainWindowLocation = RestoreBounds.Location;
            }
            Settings.Default.Save();
        }

        private void ButtonCheckPerfo_Click(object sender, EventArgs e)
        {
            CheckPerfo();
        }

        /// <summary>
        /// Parses the editor text, shows it in its normalized form, lists the syntax errors and
        /// sets the status label and window title. An empty editor does nothing.
        /// </summary>
        private void CheckPerfo()
        {
            if (richTextBox1.Text.Length > 0)
            {
                try
                {
                    Perforation perforation = Perforation.Parse(richTextBox1.Text);
                    // CurrentPerfo is set before the header check, so a text whose station is not
                    // found can still back an error report.
                    CurrentPerfo = perforation;
                    if (String.IsNullOrEmpty(perforation.Header.StationName))
                    {
                        MessageBox.Show("Неправильный заголовок перфорации или станция с таким номером не обнаружена! Пожалуйста исправте заголовок!", "Ошибка");
                        return;
                    }
                    // The editor is refilled before the errors are shown. The TextChanged reset
                    // this can fire then clears the old list, not the new one.
                    richTextBox1.Text = perforation.ToOriginalString();
                    var errors = perforation.CheckSyntax();
                    ErrorView1.ShowErrors(errors);

                    if (errors.Count == 0)
                    {
                        LabelStatus.Text = Resources.StatusOk;
                        LabelStatus.Image = Resources.Ok;
                    }
                    else
                    {
                        LabelStatus.Text = Resources.StatusError;
                        LabelStatus.Image = Resources.Error;
                    }
                    if (!String.IsNullOrEmpty(perforation.Header.StationName))
                    {
                        Text = Resources.AppName + " - " + perforation.Header.StationName;
                    }
                    else
                    {
                        Text = Resources.AppName;
                    }
                    // Set last, so the next edit by the user, not the refill above, clears this
                    // result.
                    statusActual = true;
                }
                catch (ApplicationException ae)
                {
                    // The inner exception's message, if any, is shown on a second line of the box.
                    string innerMessage = string.Empty;
                    if (ae.InnerException != null)
                    {
                        innerMessage = ae.InnerException.Message;
                    }
                    MessageBox.Show(ae.Message + Environment.NewLine + innerMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The text stays in the editor for the user to correct.
                    ResetStatus();
                }

            }
        }

        /// <summary>
        /// Treats DomainObjectId as a one-based line number and selects that whole line. For
        /// example, id 3 selects Lines[2] from its first character. The id must be between 1 and
        /// the line count.
        /// </summary>
        private void OnGotoError(object sender, DomainObjectIdEventArgs e)
        {
            richTextBox1.Focus();
            richTextBox1.Select(richTextBox1.GetFirstCharIndexFromLine(e.DomainObjectId - 1), richTextBox1.Lines[e.DomainObjectId - 1].Length);
        }
        /// <summary>
        /// Clearing the text fires TextChanged before ResetStatus runs. ResetStatus leaves an empty
        /// error list and the warning status either way.
        /// </summary>
        private void SetInitialState()
        {
            richTextBox1.Text = "";
            ResetStatus();

        }
        private void ResetStatus()
        {
            ErrorView1.ShowErrors(new List<PerfoError>());
            LabelStatus.Text = Resources.StatusWarning;
            LabelStatus.Image = Resources.Warning;
        }

        /// <summary>
        /// True only between a successful check and the next text change.
        /// </summary>
        private bool statusActual;
        private string fileName;

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {
            // The guard lets only the first edit after a check reset the view, not every
            // keystroke.
            if (statusActual)
            {
                ResetStatus();
                statusActual = false;
            }
        }

        private void SaveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // SaveCurrentInfo returns false only when no record is loaded. A parse failure
                // reaches the catch below instead.
                if (SaveCurrentInfo())
                {
                    MessageBox.Show("Перфорация успешно сохранена","Сохранение перфорации", MessageBoxButtons.OK);
                }
                else
                {
                    MessageBox.Show("Не указан номер станции. Сохранение невозможно.", "Ошибка");
                }
            }
            catch (ApplicationException ae)
            {
                // Text that does not parse is not saved.
                MessageBox.Show(ae.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SaveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (CurrentInfo != null)
            {
                // The suggested name is the station number, the month as two digits, then the
                // year. For example, station 33345, month 3, year 2010 gives "33345032010".
                sfd.FileName = String.Format("{0}{1:00}{2}", CurrentInfo.StationNumber, CurrentInfo.Month, CurrentInfo.Year);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        // The editor's text is parsed before the file is opened, so text that does
                        // not parse leaves the chosen file as it was.
                        Perforation perforation = CurrentInfo.Type == PerfoInfoType.Original ? null : Perforation.Parse(richTextBox1.Text);
                        using (StreamWriter sw = new StreamWriter(sfd.FileName, false, Encoding.GetEncoding(866)))
                        {
                            // An Original record is written from its stored copy, loaded again
                            // from the database, so edits in the editor are left out. Any other
                            // type writes the parsed editor text in file format.
                            if (CurrentInfo.Type == PerfoInfoType.Original)
                            {
                                using (var session = Configurator.SessionFactory.OpenSession())
                                {
                                    var dao = new PerfoInfoDao(session);
                                    var original = dao.LoadOriginal(CurrentInfo.Year, CurrentInfo.Month, CurrentInfo.StationNumber);
                                    sw.Write(original.Perforation);
                                }
                            }
                            else
                            {
                                sw.Write(perforation.ToFileFormat());
                            }
                        }
                        MessageBox.Show("Перфорация успешно сохранена", "Сохранение перфорации", MessageBoxButtons.OK);
                    }
                    catch (ApplicationException ae)
                    {
                        MessageBox.Show(ae.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Loads the record picked in the search form. CurrentPerfo is cleared, so an error report
        /// needs a new check first.
        /// </summary>
        private void OpenDatabaseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var searchForm = new PerforationSearch();

            if (searchForm.ShowDialog() == DialogResult.OK)
            {
                richTextBox1.Text = searchForm.SelectedItem.Perforation;
                CurrentInfo = searchForm.SelectedItem;
                CurrentPerfo = null;
                LabelStatus.Text = Resources.StatusWarning;
                LabelStatus.Image = Resources.Warning;
                SaveToolStripMenuItem.Enabled = true;
                SaveAsToolStripMenuItem.Enabled = true;
                SaveAsErrorsToolStripMenuItem.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Сохраняет текущую перфорацию
        /// </summary>
        /// <returns>True если перфорация была сохранена, False в противном случае</returns>
        private bool SaveCurrentInfo()
        {
            if (CurrentInfo != null)
            {
                // Parsing comes first. A text that does not parse throws before CurrentInfo or the
                // database is touched.
                var perforation = Perforation.Parse(richTextBox1.Text);
                CurrentPerfo = perforation;

                CurrentInfo.Perforation = richTextBox1.Text;
                CurrentInfo.SaveDate = DateTime.Now;
                // After any save from the editor, the record counts as Last, so Save As writes the
                // edited text instead of the stored original.
                CurrentInfo.Type = PerfoInfoType.Last;

                var dao = new PerfoInfoDao(Configurator.SessionFactory.OpenSession());
                // Looks for a Last record for the same year, month and station.
                PerfoInfo exists = dao.LoadLast(CurrentInfo.Year, CurrentInfo.Month, CurrentInfo.StationNumber);
                // With none found, the current record is saved with Id reset to 0. Otherwise the
                // found Last record gets the new text and date and is saved, and CurrentInfo
                // itself is not written.
                if (exists == null)
                {
                    CurrentInfo.Id = 0;
                    dao.Save(CurrentInfo);
                }
                else
                {
                    exists.Perforation = CurrentInfo.Perforation;
                    exists.SaveDate = CurrentInfo.SaveDate;
                    dao.Save(exists);
                }
                return true;
            }
            else
                return false;
        }

        private void SaveAsErrorsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A report needs both a loaded record and a parsed perforation; CurrentPerfo is set
            // only by a check or a save to the database, and opening a report clears it.
            if (CurrentInfo == null || CurrentPerfo == null)
                return;
            // The report has a title line, the header in original form, a blank line, then one
            // line per error.
            var mainSb = new StringBuilder();
            // Month must be 1 to 12; it indexes months from zero.
            mainSb.AppendLine(string.Format("Результаты проверки файла перфорации за {0} {1} г.", months[CurrentInfo.Month - 1].ToLower(), CurrentInfo.Year));
            mainSb.AppendLine(CurrentPerfo.Header.ToOriginalString());
            mainSb.AppendLine();
            // Errors come from what the view shows now. After an edit since the check, that list
            // is empty.
            foreach (var error in ErrorView1.Errors)
            {
                mainSb.AppendLine(string.Format("Ошибка. {0}", error.Message));
            }
            sfdError.FileName = String.Format("{0}{1:00}{2}", CurrentInfo.StationNumber, CurrentInfo.Month, CurrentInfo.Year);
            if (sfdError.ShowDialog() == DialogResult.OK)
            {
                // The report uses code page 1251, while perforation files use 866.
                StreamWriter sw = new StreamWriter(sfdError.FileName, false, Encoding.GetEncoding(1251));
                sw.Write(mainSb.ToString());
                sw.Dispose();
                MessageBox.Show("Данные об ошибках успешно сохранены.", "Сохранение протокола ошибок", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The database record being edited. It is null until a file or record is opened, and a
        /// file with an unknown station sets it back to null.
        /// </summary>
        private PerfoInfo CurrentInfo
        {
            get;
            set;
        }
        private Perforation CurrentPerfo { get; set; }
        /// <summary>
        /// Setting a non-empty name enables the save items. No value disables them again.
        /// </summary>
        private string FileName
        {
            get { return fileName; }
            set 
            { 
                fileName = value;
                if (!String.IsNullOrEmpty(value))
                {
                    SaveToolStripMenuItem.Enabled = true;
                    SaveAsToolStripMenuItem.Enabled = true;
                    SaveAsErrorsToolStripMenuItem.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Reads a perforation file, records it in the database when its period is new, and loads
        /// it or a chosen stored record into the editor.
        /// </summary>
        private void OpenFilePerforation(string FileNameOpen)
        {
            try
            {
                // The whole file is read in code page 866 before parsing.
                StreamReader sr = new StreamReader(FileNameOpen, Encoding.GetEncoding(866));
                var textContent = sr.ReadToEnd();
                sr.Dispose();
                var perforation = Perforation.Parse(textContent);

                if (String.IsNullOrEmpty(perforation.Header.StationName))
                {
                    // On a bad header the editor text is left as it was and CurrentInfo is
                    // cleared, so Save and Save As do nothing.
                    MessageBox.Show("Неправильный заголовок перфорации или станция с таким номером не обнаружена! Пожалуйста исправте заголовок!", "Ошибка");
                    CurrentInfo = null;
                    return;
                }

                // A file read for the first time for its year, month and station is saved as the
                // Original record; if records for that period already exist, it is marked Last and
                // not saved here.
                var newInfo = new PerfoInfo()
                { 
                    Year = perforation.Header.Year,
                    Month = perforation.Header.Month,
                    CoordinateNumber = perforation.Header.CoordinateNumber,
                    StationNumber = perforation.Header.StationNumber,
                    StationName = perforation.Header.StationName,
                    Perforation = textContent,
                    Type = PerfoInfoType.Original,
                    SaveDate = DateTime.Now
                };

                PerfoInfo loadedInfo = newInfo;
                var dao = new PerfoInfoDao(Configurator.SessionFactory.OpenSession());
                // Fetches every stored record for the file's year, month and station.
                var exists = dao.GetAll(perforation.Header.Year, perforation.Header.Month, perforation.Header.StationNumber);
                if (exists.Count > 0)
                {
                    newInfo.Type = PerfoInfoType.Last;
                    // If the user declines or cancels the list, the text from the file is shown as
                    // an unsaved Last record.
                    if (MessageBox.Show("В Базе данных найдена перфорация за этот срок. Показать сохраненные перфорации?", "Загрузка перфорации", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The list form gets the file's record together with the stored ones. Its
                        // SelectedItem, when confirmed, replaces what is loaded.
                        var listView = new PerforationListViewForm(newInfo, exists);
                        if (listView.ShowDialog() == DialogResult.OK)
                        {
                            loadedInfo = listView.SelectedItem;
                        }
                    }
                }
                else
                {
                    // Saved only when no record for the period exists, so a file becomes the
                    // Original once per period.
                    dao.Save(newInfo);
                }
                richTextBox1.Text = loadedInfo.Perforation;
                CurrentInfo = loadedInfo;
                // The report of errors waits for a check of the opened text.
                CurrentPerfo = null;
                LabelStatus.Text = Resources.StatusWarning;
                LabelStatus.Image = Resources.Warning;

            }
            catch (ApplicationException ae)
            {
                string innerMessage = string.Empty;
                if (ae.InnerException != null)
                {
                    innerMessage = ae.InnerException.Message;
                }

                MessageBox.Show(ae.Message + Environment.NewLine + innerMessage, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Clears the editor and status after a failed read or parse. CurrentInfo keeps its
                // earlier value.
                SetInitialState();
            }

        }
    }
}
