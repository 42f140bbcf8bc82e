using System.Windows.Forms;

internal sealed partial class MainForm : Form
{
    internal void BuildStatusText(string text)
    {
        int count = checked(ColumnEnd.ten(GridRows.qjt(sessionState.MainGrid)) - ConstantProvider.ohc(2));
        string status = StringAppender.ovq(StringTable.GetString(393457), IntToString.pvz(ref count));

        count = checked(ColumnEnd.ten(GridRows.qjt(backupJob.FileGrid)) - ConstantProvider.ohc(2));
        status = StringJoiner.ConcatThree(status, StringTable.GetString(393449), IntToString.pvz(ref count));

        count = checked(ColumnEnd.ten(GridRows.qjt(backupJob.DetailsGrid)) - ConstantProvider.ohc(3));
        status = StringJoiner.ConcatThree(status, StringTable.GetString(393474), IntToString.pvz(ref count));

        SelfInstanceHolder302.rka(statusBar, status);
    }

    internal void RunRefresh()
    {
        sessionState.lhq();
        sessionState.lik(ConstantProvider.ohc(1) != 0);
        BuildStatusText("");
    }

    protected override void Dispose(bool b)
    {
        SelfInstanceHolder333.rmk(this, b);
    }
}
