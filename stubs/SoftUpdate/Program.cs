// Stand-in for the expansion-card firmware updater, which cannot be had here: a window that says
// which card it was asked to update (its arguments, e.g. "SetTool VFDEtherCAT"), nothing more.
using System.Windows.Forms;

static class Program
{
    static void Main(string[] args)
    {
        var form = new Form { Text = "扩展卡固件升级（替身）", Width = 360, Height = 120 };
        form.Controls.Add(new Label { Dock = DockStyle.Fill, Text = "升级：" + string.Join(" ", args) });
        Application.Run(form);
    }
}
