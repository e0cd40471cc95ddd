/*
 * Checks that the write button opens the 写频 dialog and that 取消 closes it.
 */
using Xunit;

public class StartTests
{
    [Fact]
    public void WriteButtonOpensProgramFormInWriteModeAndCancelClosesIt()
    {
        Ui.Reset();
        Assert.Equal(new[] { "写频" }, Ui.Run("button_Write", "取消"));
    }
}
