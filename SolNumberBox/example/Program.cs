// Example for the SolNumberBox library: one SNumberBox that allows a minus sign, one that does not.
using System;
using System.Drawing;
using System.Windows.Forms;
using SolNumberBox;

static class Program {
    [STAThread]
    static void Main() {
        Application.EnableVisualStyles();
        Application.Run(new ExampleForm());
    }
}

class ExampleForm : Form {
    public ExampleForm() {
        Text = "SNumberBox example";
        ClientSize = new Size(360, 100);
        // Rows sit 40 pixels apart; only the first box allows a leading minus.
        addRow("Minus allowed:", new SNumberBox { AllowMinus = true, Name = "withMinus" }, 15);
        addRow("Digits only:", new SNumberBox { Name = "digitsOnly" }, 55);
    }

    private void addRow(string label, SNumberBox box, int top) {
        // The label is placed 3 pixels lower than the box so its text lines up with the box's
        // text.
        Controls.Add(new Label { Text = label, Location = new Point(10, top + 3), AutoSize = true });
        // x = 130 leaves room for the labels to the left.
        box.SetBounds(130, top, 200, 24);
        Controls.Add(box);
    }
}
