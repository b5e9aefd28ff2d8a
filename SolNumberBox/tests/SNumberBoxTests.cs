/*
 * Tests which keys SNumberBox blocks. Box exposes OnKeyDown as press so a key can be sent
 * directly. The box signals a block by becoming ReadOnly, so blocks starts each box in the
 * opposite state and reports the state after the key. The theories cover digits and editing keys,
 * minus and plus at the start when allowed, and signs refused when the text already has one or the
 * caret is past the start.
 */
using System.Windows.Forms;
using SolNumberBox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SNumberBoxTests {
    class Box : SNumberBox {
        public void press(Keys keyData) { OnKeyDown(new KeyEventArgs(keyData)); }
    }

    // Presses the key and tells whether the box blocked it (became ReadOnly).
    // The box starts in the other state, so a pass must also clear an earlier block.
    static bool blocks(Keys keyData, bool expected, string text = "", int caret = 0,
                       bool minus = false, bool plus = false) {
        using (var box = new Box { AllowMinus = minus, AllowPlus = plus, Text = text }) {
            box.SelectionStart = caret;
            // With the starting state opposite to the expected one, a test only passes if the key
            // handler itself set or cleared ReadOnly.
            box.ReadOnly = !expected;
            box.press(keyData);
            return box.ReadOnly;
        }
    }

    [Theory]
    [InlineData(Keys.D5, false)]
    [InlineData(Keys.NumPad7, false)]
    [InlineData(Keys.Delete, false)]
    [InlineData(Keys.Back, false)]
    [InlineData(Keys.A, true)]
    [InlineData(Keys.D5 | Keys.Shift, true)]
    [InlineData(Keys.Subtract, true)]
    [InlineData(Keys.Add, true)]
    public void digitsAndEditKeysPassOthersAreBlocked(Keys key, bool blocked) {
        Assert.Equal(blocked, blocks(key, blocked));
    }

    [Theory]
    [InlineData(Keys.Subtract, false)]
    [InlineData(Keys.OemMinus, false)]
    [InlineData(Keys.OemMinus | Keys.Shift, true)]
    public void minusPassesAtStartWhenAllowed(Keys key, bool blocked) {
        // With Shift held, the main minus key is blocked even though minus is allowed.
        Assert.Equal(blocked, blocks(key, blocked, minus: true));
    }

    [Theory]
    [InlineData(Keys.Add, false)]
    [InlineData(Keys.Oemplus | Keys.Shift, false)]
    [InlineData(Keys.Oemplus, true)]
    public void plusPassesAtStartWhenAllowed(Keys key, bool blocked) {
        Assert.Equal(blocked, blocks(key, blocked, plus: true));
    }

    [Theory]
    [InlineData("-5", 0)]
    [InlineData("+5", 0)]
    [InlineData("5", 1)]
    public void signIsBlockedWhenSignPresentOrCaretNotAtStart(string text, int caret) {
        // Both sign keys are blocked in each case, even with both signs allowed.
        Assert.True(blocks(Keys.Subtract, true, text, caret, minus: true, plus: true));
        Assert.True(blocks(Keys.Add, true, text, caret, minus: true, plus: true));
    }
}
