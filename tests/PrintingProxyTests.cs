using System;
using App.Printing;
using Xunit;

public class PrintingProxyTests
{
    [Fact]
    public void KeyedProxiesMakeTheirCallOnlyWhenTheKeysMatch()
    {
        // 756 ^ 659 selects the COM task allocator that SendBytesToPrinter frees.
        IntPtr block = PrintSupport.AllocateUnmanagedMemory(16, 756, 659);
        Assert.NotEqual(IntPtr.Zero, block);
        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(block);
        Assert.Equal(IntPtr.Zero, PrintSupport.AllocateUnmanagedMemory(16, 1, 1));
        Assert.Equal("42", PrintSupport.ToStringValue<object>(42, 613, 'Ȋ'));
        Assert.Null(PrintSupport.ToStringValue<object>(42, 1, '\u0001'));
    }

    [Fact]
    public void MatchStringsPicksItsTestFromTheKeys()
    {
        // '˾' ^ 'ʫ' - 85 = 0: StartsWith; '*' ^ '\u007F' - 85 = 0 too; 'Ǡ' ^ 'Ʒ' - 85 = 2: inequality.
        Assert.True(PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>("COM1:", "COM", '˾', 'ʫ'));
        Assert.False(PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>("USB001", "COM", '˾', 'ʫ'));
        Assert.True(PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>("USB001", "COM", 'Ǡ', 'Ʒ'));
        Assert.False(PrintSupport.DeviceReader.Helpers.MatchStrings<string, string>("COM", "COM", 'Ǡ', 'Ʒ'));
    }
}
