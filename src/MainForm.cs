/*
 * Holds the radio's settings in static DataTables that the dialogs read and fill, and shows them
 * in three grids. Static fields initialize in textual order, so DEVICE_TYPE comes before
 * dtDeviceInfo and listChannelInfo before channelNum. The main window lists serial ports into
 * comPort. It opens a ProgramForm dialog for reading (false) or writing (true). Reading unbinds
 * the grids around the dialog. Writing refreshes channelNum first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Ports;                  //添加串行端口命名空间
using System.Windows.Forms;

namespace ClientProgrammingSoftwave
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// 通信端口名称，"无"表示没有端口
        /// </summary>
        public static string comPort = "无";
        /// <summary>
        /// 对讲机型号名称
        /// </summary>
        public static string[] DEVICE_TYPE = { "对讲机A", "对讲机B", "对讲机C" };
        /// <summary>
        /// 对讲机上报的型号代码，与DEVICE_TYPE顺序相同
        /// </summary>
        public static string[] DEVICE_TYPE_CODE = { "A1", "B1", "C1" };

        /// <summary>
        /// 设备信息表(一行)
        /// </summary>
        public static DataTable dtDeviceInfo = CreateDeviceInfo();
        /// <summary>
        /// 基本设置表(一行)
        /// </summary>
        public static DataTable dtBaseConfigInfo = CreateBaseConfigInfo();
        /// <summary>
        /// 信道表，第0项为信道数据表
        /// </summary>
        public static List<DataTable> listChannelInfo = new List<DataTable> { CreateChannelInfo() };
        /// <summary>
        /// 信道数量
        /// </summary>
        public static int channelNum = listChannelInfo[0].Rows.Count;

        public MainForm()
        {
            InitializeComponent();

            // "无" comes first so a machine with no ports still has one item, and it matches the
            // default comPort.
            comboBox_ComPort.Items.Add("无");
            comboBox_ComPort.Items.AddRange(SerialPort.GetPortNames());
            // When the item is found, the index changes and SelectedIndexChanged writes the same
            // name back to comPort.
            comboBox_ComPort.SelectedItem = comPort;
            BindTables(true);
        }

        /// <summary>
        /// 绑定或解除三个表格与表的绑定
        /// </summary>
        private void BindTables(bool bind)
        {
            // Null detaches a grid, so the tables can change while nothing displays them.
            // listChannelInfo[0] is read at each call, so a table put in its place is shown on
            // rebinding.
            dataGridView_DeviceInfo.DataSource = bind ? dtDeviceInfo : null;
            dataGridView_BaseConfig.DataSource = bind ? dtBaseConfigInfo : null;
            dataGridView_Channel.DataSource = bind ? listChannelInfo[0] : null;
        }

        /// <summary>
        /// 选择通信端口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBox_ComPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Convert.ToString gives an empty string, not null, when nothing is selected.
            comPort = Convert.ToString(comboBox_ComPort.SelectedItem);
        }

        /// <summary>
        /// 点击读频时处理事件，读频期间表格不绑定，读完后重新显示表中的数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Read_Click(object sender, EventArgs e)
        {
            // The grids stay detached for the whole dialog and are reattached after it closes,
            // whatever its result.
            BindTables(false);
            // A form shown with ShowDialog is not disposed on close, so using disposes it here.
            using (ProgramForm programForm = new ProgramForm(false))
            {
                programForm.ShowDialog();
            }
            BindTables(true);
        }

        /// <summary>
        /// 点击写频时处理事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Write_Click(object sender, EventArgs e)
        {
            // The count is taken again because the static initializer only saw the three default
            // rows. Example: if one row is deleted in the grid, channelNum becomes 2 before the
            // dialog opens.
            channelNum = listChannelInfo[0].Rows.Count;
            using (ProgramForm programForm = new ProgramForm(true))
            {
                // The grids stay bound during a write.
                programForm.ShowDialog();
            }
        }

        /// <summary>
        /// 添加带默认值的列
        /// </summary>
        private static void AddColumn(DataTable dt, string name, object defaultValue)
        {
            // The column type is the default value's runtime type. "" makes a string column, 0 an
            // Int32 column and false a Boolean column. Each new row starts with these defaults.
            dt.Columns.Add(name, defaultValue.GetType()).DefaultValue = defaultValue;
        }

        /// <summary>
        /// The one device row starts as the first model name, band index 0, empty passwords and
        /// password change off.
        /// </summary>
        private static DataTable CreateDeviceInfo()
        {
            DataTable dt = new DataTable("DeviceInfo");
            AddColumn(dt, "DeviceType", DEVICE_TYPE[0]);
            AddColumn(dt, "FreqRangeIndex", 0);
            AddColumn(dt, "ProgramPassword", "");
            AddColumn(dt, "ChangePasswordEn", false);
            AddColumn(dt, "ChangePassword", "");
            // NewRow fills each column with its DefaultValue. This single row is what the rest of
            // the code reads as Rows[0].
            dt.Rows.Add(dt.NewRow());
            return dt;
        }

        /// <summary>
        /// The one configuration row takes its defaults from the values below. Example: NoiseLevel
        /// is an Int32 starting at 3, and SoundMuteEn is a Boolean starting at false.
        /// </summary>
        private static DataTable CreateBaseConfigInfo()
        {
            DataTable dt = new DataTable("BaseConfigInfo");
            AddColumn(dt, "PowerOnCH", 0);
            AddColumn(dt, "NoiseLevel", 3);
            AddColumn(dt, "TOT", 3);
            AddColumn(dt, "TOT_AgainPress", 0);
            AddColumn(dt, "TOT_Reset", 0);
            AddColumn(dt, "TOT_Alert", 0);
            AddColumn(dt, "VoxLevel", 0);
            AddColumn(dt, "VoxDelayTime", 0);
            AddColumn(dt, "SavePowerMode", 0);
            AddColumn(dt, "FirstScanCH", 0);
            AddColumn(dt, "OpenAlertTone", 1);
            AddColumn(dt, "KeyAlertTone", 1);
            AddColumn(dt, "Voicebroadcast", 1);
            AddColumn(dt, "LanguageSet", 0);
            AddColumn(dt, "SoundMuteEn", false);
            AddColumn(dt, "ScanTxCH", 0);
            AddColumn(dt, "DoubleWaitCH", 0);
            AddColumn(dt, "PF1_Press", 0);
            AddColumn(dt, "PF2_LongPress", 0);
            AddColumn(dt, "PF2_ShortPress", 0);
            dt.Rows.Add(dt.NewRow());
            return dt;
        }

        /// <summary>
        /// Frequencies and tone codes are kept as strings. Power level, band width and sub-types
        /// are kept as integers.
        /// </summary>
        private static DataTable CreateChannelInfo()
        {
            DataTable dt = new DataTable("ChannelInfo");
            AddColumn(dt, "ChannelName", "");
            AddColumn(dt, "RxFreq", "438.50000");
            AddColumn(dt, "TxFreq", "438.50000");
            AddColumn(dt, "PowerLevel", 1);
            AddColumn(dt, "TxLimit", 0);
            AddColumn(dt, "BandWidth", 1);
            AddColumn(dt, "RxSubType", 0);
            AddColumn(dt, "TxSubType", 0);
            AddColumn(dt, "Rx_CTCSS", "63.0");
            AddColumn(dt, "Rx_DCS", "017");
            AddColumn(dt, "Tx_CTCSS", "63.0");
            AddColumn(dt, "Tx_DCS", "017");
            AddColumn(dt, "SubEncrypt1", false);
            AddColumn(dt, "SubEncrypt2", false);
            AddColumn(dt, "ScanAdd", false);
            // Each frequency becomes one channel with equal receive and transmit values; other
            // columns keep their defaults. Example: i = 1 gives "信道2" at 439.00000.
            string[] freq = { "438.50000", "439.00000", "439.50000" };
            for (int i = 0; i < freq.Length; i++)
            {
                DataRow row = dt.NewRow();
                row["ChannelName"] = "信道" + (i + 1);
                row["RxFreq"] = freq[i];
                row["TxFreq"] = freq[i];
                dt.Rows.Add(row);
            }
            return dt;
        }
    }
}
