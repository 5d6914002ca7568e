/*
 * Edits a list of alarm configuration rows in a grid bound to _dataList. Rows come from
 * ConfigModels when the control loads, from the AlarmEntity table of a SQLite .db file, or from an
 * .xlsx file. They can be exported back to .xlsx, or handed to the hosting FrmItemsConfig by the
 * Set button. Every load path clears and refills the same _dataList, so the grid always shows what
 * was loaded last. The language handler is subscribed on load and removed when the control is
 * disposed.
 */
using Garretor.Dispenser.DatabaseAccessor;
using Garretor.Dispenser.DataExchange;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Alarms.Statistics.Resources;
using Garretor.Dispenser.Enums;
using Garretor.Dispenser.Extensions;
using Garretor.Dispenser.Sqlite;
using Garretor.Internationalization;
using Garretor.Windows;
using Garretor.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Garretor.Dispenser.UI.Forms.Alarms
{
    public partial class UcItemsConfig : ThemeUserControl
    {

        /// <summary>
        /// Read once in the Load handler to seed the grid, and overwritten with a snapshot of the
        /// grid rows when the Set button is clicked.
        /// </summary>
        public List<AlarmConfigEditModel> ConfigModels { get; set; }

        private readonly RepositoryManager _repositoryManager = new RepositoryManager();
        /// <summary>
        /// Bound as the grid's DataSource in the Load handler. The loaders clear and refill this
        /// instance rather than assigning a new list, so the grid stays bound to it.
        /// </summary>
        private SortableBindingList<AlarmConfigEditModel> _dataList = new SortableBindingList<AlarmConfigEditModel>();

        public UcItemsConfig()
        {
            InitializeComponent();
            // Lets the global language manager release this control once it is disposed.
            Disposed += (x, y) => GlobalInternationalizationManager.Language.OnLanguageChanged -= Language_OnLanguageChanged;
        }

        private void SaveConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                // With no rows there is nothing to export, so the user is warned and no file
                // dialog opens.
                if (_dataList == null || _dataList.Count == 0)
                {
                    this.ShowMsg(AlarmStatResources.StrMsgBox_ErrorInfo11, AlarmStatResources.StrMsgBox_Warn, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                List<AlarmConfigEditModel> toSaveAlarms = _dataList.ToList();
                using SaveFileDialog fileDialog = new SaveFileDialog();
                // The suggested name is "Config-" plus today's date as yyyy-MM-dd, with an .xlsx
                // extension.
                fileDialog.FileName = $"Config-{DateTime.Now.ToString("yyyy-MM-dd")}.xlsx";
                fileDialog.DefaultExt = "xlsx";
                fileDialog.Filter = "excel(*.xlsx)|*.xlsx";
                if (fileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string saveFile = fileDialog.FileName;

                // The header records the export time and the row count, so the count matches the
                // snapshot taken above.
                ExcelHelper.ExportAlarmConfig(saveFile, new ExcelHelper.ConfigHeaderInformation { ExportDate = DateTime.Now, ItemsCount = toSaveAlarms.Count }, toSaveAlarms);
                this.ShowMsg(AlarmStatResources.StrMsgBox_Info2, AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any failure, whether in the dialog or in the export, is reported to the user
                // instead of being thrown.
                this.ShowMsg(ex.Message, AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void UcItemsConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // Skipped in the designer, so design time neither binds data nor subscribes to the
                // global language event.
                if (!DesignMode)
                {
                    if (ConfigModels != null)
                    {
                        _dataList.Clear();
                        foreach (var item in ConfigModels)
                        {
                            _dataList.Add(item);
                        }
                    }

                    DgvMain.SetDoubleBuffered(true);
                    // Turned off so that only the designer's columns appear; each one is matched
                    // to a model property through its DataPropertyName.
                    DgvMain.AutoGenerateColumns = false;
                    DgvMain.DataSource = _dataList;

                    // The combo column uses the description Key as both its display and its stored
                    // value, so a Type cell holds that key text. The database loader fills Type
                    // the same way.
                    var types = EnumExtension.ToNumDescList<AlmType, byte>();
                    ColType.DataSource = types;
                    ColType.DisplayMember = "Key";
                    ColType.ValueMember = "Key";

                    // This subscription is paired with the removal in the constructor's Disposed
                    // handler.
                    GlobalInternationalizationManager.Language.OnLanguageChanged += Language_OnLanguageChanged;
                    LoadLanguage();
                }
            }
            catch (Exception ex)
            {
                // Load errors are only written to debug output, so the control still appears,
                // possibly with an empty grid.
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private async void LoadDatabaseButton_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "db|*.db";
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // Cleared before the table check, so choosing a file without the table leaves
                    // the grid empty.
                    _dataList.Clear();
                    string selectedFile = fileDialog.FileName;
                    // After the await, execution continues on the UI thread, so _dataList is
                    // filled on the same thread that owns the grid.
                    var tableExists = await DoesAlarmEntityTableExistAsync(selectedFile);
                    if (!tableExists)
                    {
                        this.ShowMsg(string.Format(AlarmStatResources.StrMsgBox_ErrorInfo12, Path.GetFileName(selectedFile)),
                            AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    IList<KeyValuePair<string, byte>> types = EnumExtension.ToNumDescList<AlmType, byte>();
                    var alarmRepository = _repositoryManager.LoadRepository(selectedFile);
                    List<AlarmEntity> alarms = alarmRepository.Select<AlarmEntity>().ToList();


                    // RowNum is the 1-based position in the query result, so the third alarm read
                    // gets RowNum 3.
                    for (int i = 0; i < alarms.Count; i++)
                    {
                        var alarm = alarms[i];
                        // Type becomes the key of the first entry whose byte value equals
                        // alarm.Type. If no entry matches, First throws, the catch below shows the
                        // message, and the rows added so far stay in the grid. A blank Category
                        // falls back to TitleCN.
                        _dataList.Add(new AlarmConfigEditModel
                        {
                            RowNum = i + 1,
                            Type = types.First(q => q.Value == alarm.Type).Key,
                            PorgramNum = alarm.PorgramNum,
                            SubIndex = alarm.SubIndex,
                            AlarmId = alarm.AlarmId,
                            TitleCN = alarm.TitleCN,
                            TitleEN = alarm.TitleEN,
                            Category = string.IsNullOrWhiteSpace(alarm.Category) ? alarm.TitleCN : alarm.Category
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex.Message, AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async Task<bool> DoesAlarmEntityTableExistAsync(string databasePath)
        {
            // Runs the SQLite check on a thread-pool thread, so the file access does not block the
            // UI thread.
            return await Task.Run(() => SqliteHelper.TableExists(databasePath, nameof(AlarmEntity)));
        }

        private void LoadConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Filter = "excel|*.xlsx";
                if (fileDialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
                string selectedFile = fileDialog.FileName;
                // Cleared before reading, so a read failure or an empty workbook leaves the grid
                // empty.
                _dataList.Clear();
                List<AlarmConfigEditModel> configs = ExcelHelper.ReadAlarmConfig(selectedFile);
                if (configs.Count == 0)
                {
                    this.ShowMsg(AlarmStatResources.StrMsgBox_ErrorInfo13, AlarmStatResources.StrMsgBox_Warn, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                // Each row is copied into a new model with the RowNum from the file kept as it is,
                // unlike the database loader, which renumbers rows.
                foreach (AlarmConfigEditModel item in configs)
                {
                    _dataList.Add(new AlarmConfigEditModel
                    {
                        Category=item.Category,
                        RowNum = item.RowNum,
                        Type = item.Type,
                        PorgramNum = item.PorgramNum,
                        SubIndex = item.SubIndex,
                        AlarmId = item.AlarmId,
                        TitleCN = item.TitleCN,
                        TitleEN = item.TitleEN,
                    });
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex.Message, AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Stores a snapshot of the current rows, including any edits made in the grid, and
                // passes it to the parent form. Setting the form's DialogResult closes it when it
                // was shown with ShowDialog. If the control is not hosted in FrmItemsConfig,
                // parentForm is null, and the resulting exception is only written to debug output.
                ConfigModels = _dataList.ToList();
                FrmItemsConfig parentForm = FindForm() as FrmItemsConfig;
                parentForm.ConfigModels = ConfigModels;
                parentForm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        /// <summary>
        /// Because a handler is attached, the grid does not show its default error dialog for bad
        /// cell values. For the Type column the handler reads the cell value and returns; for other
        /// columns it does nothing more.
        /// </summary>
        private void DgvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCell = DgvMain.Rows[e.RowIndex].Cells[e.ColumnIndex];
                var columnPropertyName = DgvMain[e.ColumnIndex, e.RowIndex].OwningColumn.DataPropertyName;
                if (columnPropertyName == "Type")
                {
                    object value = dgvCell.Value;
                    return;
                }
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }
        #region language
        private void LoadLanguage()
        {
            // Both names are normalised before comparing. The language is applied unless both
            // resolve to "zh": for example, system en-US with app zh gives "en" and "zh", so zh is
            // applied.
            string systemLanguage = ToDesignLanguage(Thread.CurrentThread.CurrentUICulture.Name);
            string curLanguage = ToDesignLanguage(GlobalInternationalizationManager.Language.GetCurrentLanguage());
            if (systemLanguage != curLanguage || curLanguage != "zh")
            {
                Language_OnLanguageChanged(this, curLanguage);
            }
        }
        /// <summary>
        /// Maps a language or culture name to "en", "ja" or "zh". Anything unrecognised becomes "zh":
        /// "EN_us" and "en-US" give "en", "ja" gives "ja", "fr" gives "zh". A null argument throws.
        /// </summary>
        private string ToDesignLanguage(string setLanguage)
        {
            string lowCurLan = setLanguage.ToLower();
            if (lowCurLan.StartsWith("en_") || lowCurLan.StartsWith("en-") || lowCurLan == "en")
            {
                lowCurLan = "en";
            }
            else if (lowCurLan.StartsWith("ja_") || lowCurLan.StartsWith("ja-") || lowCurLan == "ja")
            {
                lowCurLan = "ja";
            }
            else
            {
                lowCurLan = "zh";
            }
            return lowCurLan;
        }
        private void Language_OnLanguageChanged(object sender, string e)
        {
            try
            {
                // An empty or null language name is ignored, so ToDesignLanguage is never called
                // with null from here.
                if (!string.IsNullOrEmpty(e))
                {
                    string language = ToDesignLanguage(e);
                    // Invoke runs SetLanguage on the thread that owns the control, so the event
                    // may be raised from any thread.
                    this.Invoke(() =>
                    {
                        this.SetLanguage(language);
                    });
                }
            }
            catch (Exception ex)
            {
                var msg = ex.Message + Environment.NewLine + ex.StackTrace;
                Debug.WriteLine(msg);
            }
        }

        #endregion
    }
}
