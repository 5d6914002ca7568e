/*
 * Edits a list of alarm configuration rows in a grid and passes the result back to its host form.
 * Rows come from ConfigModels when the control loads, from the AlarmEntity table of a chosen
 * SQLite .db file, or from an .xlsx file read by ExcelHelper. They can be exported to .xlsx or
 * handed to FrmItemsConfig through SetConfigButton. Every load path clears and refills the same
 * bound list. The Type column's choices follow the alarm manager's type list. Load subscribes to
 * type and language changes, and Disposed removes both handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Garretor.Dispenser.DataExchange;
using Garretor.Dispenser.DatabaseAccessor;
using Garretor.Dispenser.Entities.Alarms;
using Garretor.Dispenser.Managers.Alarms;
using Garretor.Dispenser.Sqlite;
using Garretor.Dispenser.UI.Forms.Alarms;
using Garretor.Extensions.Windows.Forms;
using Garretor.Internationalization;
using Garretor.Windows;
using Garretor.Windows.Forms;
using static Garretor.Dispenser.DataExchange.ExcelHelper;
using Resources = Garretor.Dispenser.Alarms.Statistics.Resources;

namespace Garretor.Dispenser.UI.UserControls.Alarms
{
    public partial class UcItemsConfig : ThemeUserControl
    {
        /// <summary>
        /// Supplies the alarm type key/value list and the localized titles and categories.
        /// </summary>
        private IAlarmManager _alarmManager = null;
        private readonly RepositoryManager _repositoryManager = new RepositoryManager();
        /// <summary>
        /// The grid stays bound to this one instance; loads clear and refill it rather than replace
        /// it, so the binding stays valid.
        /// </summary>
        private SortableBindingList<AlarmConfigEditModel> _dataList = new SortableBindingList<AlarmConfigEditModel>();

        public UcItemsConfig()
        {
            InitializeComponent();
            _alarmManager = GlobalManager.Instance.GetManager<IAlarmManager>("AlarmManager");
            // Removes the language and alarm-type handlers added in Load, so the global managers stop
            // holding this control after disposal.
            Disposed += UserControl_Disposed;
        }

        private void UserControl_Disposed(object sender, EventArgs e)
        {
            //取消事件监听
            if (!DesignMode)
            {
                try
                {
                    GlobalInternationalizationManager.Language.OnLanguageChanged -= OnLanguageChanged;
                    // Any error while unsubscribing is ignored so disposal can finish.
                    _alarmManager.AlarmTypeChanged -= AlarmManager_AlarmTypeChanged;
                }
                catch
                {
                    //出现异常时不处理
                }
            }
        }

        private void SaveConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (_dataList == null || _dataList.Count == 0)
                {
                    // With no rows, only a message is shown and no file dialog opens.
                    this.ShowMsg(Resources.AlarmStatResources.StrMsgBox_ErrorInfo11, Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                List<AlarmConfigEditModel> list = _dataList.ToList();
                using SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Title = Resources.AlarmStatResources.StrSaveFileDialog_Title;
                // The default file name ends with the current date formatted yyyy-MM-dd.
                saveFileDialog.FileName = $"{Resources.AlarmStatResources.StrSaveFileDialog_FileName_AlmStatConfig}-{DateTime.Now:yyyy-MM-dd}.xlsx";
                saveFileDialog.DefaultExt = "xlsx";
                saveFileDialog.Filter = "excel(*.xlsx)|*.xlsx";
                if (saveFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                string fileName = saveFileDialog.FileName;
                // The header records the export time and the number of rows written.
                ExcelHelper.ExportAlarmConfig(fileName, new ConfigHeaderInformation()
                {
                    ExportDate = DateTime.Now,
                    ItemsCount = list.Count
                }, list);
                this.ShowMsg(Resources.AlarmStatResources.StrMsgBox_Info2, Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                // Any export failure is shown to the user as an error message.
                this.ShowMsg(ex.Message, Resources.AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 默认
        /// </summary>
        public List<AlarmConfigEditModel> ConfigModels { get; set; }

        private void UcItemsConfig_Load(object sender, EventArgs e)
        {
            try
            {
                // Skipped in the designer, where the alarm manager and language services are not
                // used.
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
                    // Only the designer's columns are shown, each bound to the model through its
                    // DataPropertyName.
                    DgvMain.AutoGenerateColumns = false;
                    DgvMain.DataSource = _dataList;
                    ColType.DataSource = _alarmManager.AlarmType_KeyValuePairList;
                    ColType.DisplayMember = "Key";
                    // Display and value are both the type key, so a Type cell holds the key name,
                    // the same value the load paths put into AlarmConfigEditModel.Type.
                    ColType.ValueMember = "Key";
                    _alarmManager.AlarmTypeChanged += AlarmManager_AlarmTypeChanged;
                    // Applies the current language once before subscribing, so later changes reach
                    // the control through the handler.
                    OnLanguageChanged(this, GlobalInternationalizationManager.Language.GetCurrentLanguage());
                    GlobalInternationalizationManager.Language.OnLanguageChanged += OnLanguageChanged;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void AlarmManager_AlarmTypeChanged(object sender, EventArgs e)
        {
            // Reassigning the data source refreshes the combo choices after the type list changes.
            ColType.DataSource = _alarmManager.AlarmType_KeyValuePairList;
        }

        private async void LoadDatabaseButton_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = Resources.AlarmStatResources.StrOpenFileDialog_Title;
                fileDialog.Filter = "db|*.db";
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    // The list is cleared before the table check, so a file without the
                    // AlarmEntity table leaves the grid empty.
                    _dataList.Clear();
                    string selectedFile = fileDialog.FileName;
                    // The table check runs on the thread pool; the rest of the method continues on
                    // the UI thread after the await.
                    bool tableExists = await DoesAlarmEntityTableExistAsync(selectedFile);
                    if (!tableExists)
                    {
                        this.ShowMsg(string.Format(Resources.AlarmStatResources.StrMsgBox_ErrorInfo12, System.IO.Path.GetFileName(selectedFile)), Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    var alarmRepository = _repositoryManager.LoadRepository(selectedFile);

                    var alarms = alarmRepository.Select<AlarmEntity>().ToList();
                    ToConfigModels(_alarmManager, alarms).ForEach(_dataList.Add);
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex.Message, Resources.AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The database's alarm items as configuration rows; the report builds its items the same way.
        /// </summary>
        internal static List<AlarmConfigEditModel> ToConfigModels(IAlarmManager alarmManager, List<AlarmEntity> alarms)
        {
            // Each row's RowNum is its 1-based position in the given list. Type turns the entity's
            // stored value into its key with First, which throws when no type pair has that value.
            // Title and category are looked up by the entity's Id, with the entity's own text
            // passed as the default. A blank category takes the title instead, so a category of "
            // " becomes the title text.
            var types = alarmManager.AlarmType_KeyValuePairList;
            List<AlarmConfigEditModel> models = new List<AlarmConfigEditModel>();
            for (int i = 0; i < alarms.Count; i++)
            {
                AlarmEntity alarm = alarms[i];
                string title = alarmManager.GetLocalString("UcAlarmEdit", $"Title{alarm.Id}", alarm.TitleCN);
                string category = alarmManager.GetLocalString("UcAlarmEdit", $"Category{alarm.Id}", alarm.Category);
                models.Add(new AlarmConfigEditModel()
                {
                    RowNum = i + 1,
                    Type = types.First(x => x.Value == alarm.Type).Key,
                    PorgramNum = alarm.PorgramNum,
                    SubIndex = alarm.SubIndex,
                    AlarmId = alarm.AlarmId,
                    TitleCN = title,
                    TitleEN = alarm.TitleEN,
                    Category = string.IsNullOrWhiteSpace(category) ? title : category
                });
            }
            return models;
        }
        private async Task<bool> DoesAlarmEntityTableExistAsync(string databasePath)
        {
            // 使用异步方法确保操作是非阻塞的
            return await Task.Run(() => SqliteHelper.TableExists(databasePath, "AlarmEntity"));
        }

        private void LoadConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                using OpenFileDialog fileDialog = new OpenFileDialog();
                fileDialog.Title = Resources.AlarmStatResources.StrOpenFileDialog_Title;
                fileDialog.Filter = "excel|*.xlsx";
                if (fileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    string file = fileDialog.FileName;
                    _dataList.Clear();
                    List<AlarmConfigEditModel> list = ExcelHelper.ReadAlarmConfig(file);
                    // An empty workbook leaves the grid empty and shows a message.
                    if (list.Count == 0)
                    {
                        this.ShowMsg(Resources.AlarmStatResources.StrMsgBox_ErrorInfo13, Resources.AlarmStatResources.StrMsgBox_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Each row's Type must match a key in this list; an unknown type makes First
                    // throw, and the rows added before it stay in the grid while the error is
                    // shown.
                    var types = _alarmManager.AlarmType_KeyValuePairList;
                    foreach (var alarm in list)
                    {
                        _dataList.Add(new AlarmConfigEditModel()
                        {
                            Category = _alarmManager.GetLocalString("UcAlarmEdit", $"Category{alarm.AlarmId}", alarm.Category),
                            RowNum = alarm.RowNum,
                            Type = types.First(x => x.Key == alarm.Type).Key,
                            PorgramNum = alarm.PorgramNum,
                            SubIndex = alarm.SubIndex,
                            AlarmId = alarm.AlarmId,
                            TitleCN = _alarmManager.GetLocalString("UcAlarmEdit", $"Title{alarm.AlarmId}", alarm.TitleCN),
                            TitleEN = alarm.TitleEN,
                        });
                    }
                }
            }
            catch (Exception ex)
            {
                this.ShowMsg(ex.Message, Resources.AlarmStatResources.StrMsgBox_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void SetConfigButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Passes a snapshot of the edited rows to the host form. Setting its DialogResult
                // closes it when it is shown modally. Outside an FrmItemsConfig the cast yields
                // null, and the resulting exception is only written to debug output.
                ConfigModels = _dataList.ToList();
                FrmItemsConfig frm = FindForm() as FrmItemsConfig;
                frm.ConfigModels = ConfigModels;
                frm.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        private void DgvMain_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                // Handling DataError stops the grid from showing its default error dialog. Any
                // exception raised here is only written to debug output.
                DataGridViewCell cell = DgvMain.Rows[e.RowIndex].Cells[e.ColumnIndex];
                string prop = DgvMain[e.ColumnIndex, e.RowIndex].OwningColumn.DataPropertyName;
                if (prop == nameof(AlarmEntity.Type))
                {
                    object value = cell.Value;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.Debug.WriteLine(ex.Message + Environment.NewLine + ex.StackTrace);
            }
        }

        #region 多语言
        private void OnLanguageChanged(object sender, string e)
        {
            try
            {
                // Ignores language changes before the handle exists or after disposal, since
                // Invoke needs a live handle.
                if (!IsHandleCreated || IsDisposed) return;
                Resources.AlarmStatResources.Culture = new CultureInfo(e.ToDesignedCultureInfoName());
                ExcelHelper.ReloadResources(e);
                // Resource culture and Excel resources are switched first; the visible text is
                // then updated on the UI thread through Invoke.
                this.Invoke(() => { this.SetLanguage(e); });
            }
            catch (Exception ex)
            {
                string message = ex.Message + Environment.NewLine + ex.StackTrace;
                System.Diagnostics.Debug.WriteLine(message);
            }
        }
        #endregion
    }
}
