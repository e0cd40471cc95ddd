/*
 * Checks reading and writing through the main window's buttons against the radio's memory.
 * SetChannels replaces the shared channel rows. ChannelValues reads back only the Shown columns,
 * so both sides compare the same fields in the same order.
 */
using System.Data;
using System.Linq;
using ClientProgrammingSoftwave;
using ClientProgrammingSoftwave.Stubs;
using Xunit;

public class ProgramTests
{
    /// <summary>
    /// The value arrays in the tests list their entries in this order.
    /// </summary>
    static readonly string[] Shown = { "RxFreq", "TxFreq", "RxSubType", "Rx_CTCSS", "Rx_DCS", "TxSubType", "Tx_CTCSS", "Tx_DCS", "ScanAdd" };

    static DataTable Channels
    {
        get { return MainForm.listChannelInfo[0]; }
    }

    /// <summary>
    /// The shown columns of each channel row.
    /// </summary>
    static object[][] ChannelValues()
    {
        // One array per row, each in Shown order.
        return Channels.Rows.Cast<DataRow>().Select(row => Shown.Select(column => row[column]).ToArray()).ToArray();
    }

    static void SetChannels(object[][] rows)
    {
        // The table is shared and static, so it is cleared first. Columns not in Shown keep their
        // defaults.
        Channels.Clear();
        foreach (object[] values in rows)
        {
            DataRow row = Channels.NewRow();
            for (int i = 0; i < Shown.Length; i++)
            {
                row[Shown[i]] = values[i];
            }
            Channels.Rows.Add(row);
        }
    }

    [Fact]
    public void ReadFillsTheTablesFromTheRadio()
    {
        Ui.Reset();
        // Emptying the channels and setting NoiseLevel to 9 ensures any values seen afterwards
        // came from the radio.
        SetChannels(new object[0][]);
        MainForm.dtBaseConfigInfo.Rows[0]["NoiseLevel"] = 9;

        Assert.Equal(new[] { "读频", "读频成功!" }, Ui.Run("button_Read", "读频", "OK"));
        // The factory radio holds two used channel blocks. The grid count shows the grids were
        // rebound to the filled table.
        Assert.Equal(2, MainForm.channelNum);
        Assert.Equal(2, Ui.ShownChannels);
        Assert.Equal(MainForm.DEVICE_TYPE[0], MainForm.dtDeviceInfo.Rows[0]["DeviceType"]);
        Assert.Equal(3, MainForm.dtBaseConfigInfo.Rows[0]["NoiseLevel"]);
        Assert.Equal(new[]
        {
            new object[] { "438.50000", "438.50000", 0, "63.0", "017", 0, "63.0", "017", true },
            new object[] { "439.00000", "439.00000", 1, "88.5", "017", 1, "88.5", "017", false },
        }, ChannelValues());
    }

    [Fact]
    public void WriteLeavesTheTablesInTheRadio()
    {
        Ui.Reset();
        // One channel is written, so the second block must end up all 0xFF. The four bytes at 0x0C
        // must change, and NoiseLevel 7 must land at 0x61.
        SetChannels(new[] { new object[] { "438.5", "438.5", 0, "63.0", "017", 0, "63.0", "017", false } });
        MainForm.dtBaseConfigInfo.Rows[0]["NoiseLevel"] = 7;

        Assert.Equal(new[] { "写频", "写频成功!" }, Ui.Run("button_Write", "写频", "OK"));
        byte[] memory = Radio.Current.Memory;
        Assert.Equal(new byte[] { 0x1A, 0x22, 0xFA, 0xA0 }, memory.Skip(0x100).Take(4));
        Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFE }, memory.Skip(0x0C).Take(4));
        Assert.Equal(7, memory[0x61]);
        Assert.All(memory.Skip(0x110).Take(16), b => Assert.Equal(0xFF, b));
    }

    [Fact]
    public void ChannelsWrittenAreReadBack()
    {
        Ui.Reset();
        // Three channels with different sub-types, tones and band widths, so each field is checked
        // on the round trip.
        object[][] written =
        {
            new object[] { "438.50000", "438.50000", 0, "63.0", "017", 0, "63.0", "017", true },
            new object[] { "439.12500", "439.12500", 1, "88.5", "017", 1, "88.5", "017", false },
            new object[] { "440.00000", "440.00000", 2, "63.0", "023", 2, "63.0", "023", false },
        };
        SetChannels(written);

        Assert.Equal(new[] { "写频", "写频成功!" }, Ui.Run("button_Write", "写频", "OK"));
        // The table is emptied before reading so that matching values can only have come back from
        // the radio.
        SetChannels(new object[0][]);
        Assert.Equal(new[] { "读频", "读频成功!" }, Ui.Run("button_Read", "读频", "OK"));
        Assert.Equal(written, ChannelValues());
    }
}
