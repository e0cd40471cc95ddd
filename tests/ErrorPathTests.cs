/*
 * Drives the failure paths through Ui against the Radio on the port. Each test starts with
 * Ui.Reset for a fresh radio and default device row. It then compares the sequence of window texts
 * the run saw.
 */
using ClientProgrammingSoftwave;
using ClientProgrammingSoftwave.Stubs;
using Xunit;

public class ErrorPathTests
{
    /// <summary>
    /// The message expected when the radio gives no reply.
    /// </summary>
    const string NoReply = "读写异常，检查连线是否正确或对讲机电源是否打开！";

    [Fact]
    public void WrongPasswordAsksForItAndTheRightOneCompletesTheRead()
    {
        Ui.Reset();
        // This write sets "1234" as the radio's password, which later reads must match.
        MainForm.dtDeviceInfo.Rows[0]["ChangePasswordEn"] = true;
        MainForm.dtDeviceInfo.Rows[0]["ChangePassword"] = "1234";
        Assert.Equal(new[] { "写频", "写频成功!" }, Ui.Run("button_Write", "写频", "OK"));
        byte[] written = Radio.Current.Memory;
        MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"] = "0000";

        // A wrong password brings the error and then the password dialog. Cancelling it must leave
        // the radio's memory untouched.
        Assert.Equal(new[] { "读频", "密码错误！", "输入密码" }, Ui.Run("button_Read", "读频", "OK", "取消"));
        Assert.Equal(written, Radio.Current.Memory);
        // Typing 1234 stores it in ProgramPassword, and the retried read succeeds.
        Assert.Equal(new[] { "读频", "密码错误！", "输入密码", "读频成功!" }, Ui.Run("button_Read", "读频", "OK", "1234", "OK"));
        Assert.Equal("1234", MainForm.dtDeviceInfo.Rows[0]["ProgramPassword"]);
    }

    [Theory]
    [InlineData("无", "端口不存在,请重新配置通信端口！")]
    [InlineData("COM9", "端口“COM9”不存在。")]
    public void PortThatCannotBeUsedIsReportedAndTheDialogStaysUsable(string port, string message)
    {
        Ui.Reset();
        // Both the "无" choice and an absent port give their own message, then the same dialog is
        // answered again.
        MainForm.comPort = port;
        Assert.Equal(new[] { "读频", message, "读频" }, Ui.Run("button_Read", "读频", "OK", "取消"));
    }

    [Fact]
    public void NoReplyEndsTheExchangeAndClosingWaitsForIt()
    {
        Ui.Reset();
        // A switched-off radio answers nothing, so closing with × during the exchange still yields
        // the no-reply message first.
        Radio.Current.PowerOn = false;
        Assert.Equal(new[] { "读频", "读频", NoReply, "读频" }, Ui.Run("button_Read", "读频", "×", "OK", "取消"));
        Assert.Equal(new[] { "读频", NoReply }, Ui.Run("button_Read", "读频", "Cancel"));
    }

    [Fact]
    public void WriteToARadioOfAnotherBandChangesNothing()
    {
        Ui.Reset();
        // Band index 2 differs from the radio's band, so the write is refused with memory
        // unchanged.
        MainForm.dtDeviceInfo.Rows[0]["FreqRangeIndex"] = 2;
        byte[] before = Radio.Current.Memory;
        Assert.Equal(new[] { "写频", "频率范围不匹配!" }, Ui.Run("button_Write", "写频", "OK"));
        Assert.Equal(before, Radio.Current.Memory);
    }
}
