internal sealed partial class BackupJob2 {
    private string FitToWidth(string b, int d) {
        // A qvn result above -1 returns b unchanged, skipping all padding.
        if (SelfInstanceHolder115.qvn(b, (char)ConstantProvider.ohc(110)) > -1) {
            return b;
        }
        // Checked addition throws OverflowException if d plus the constant exceeds int range.
        while (StringLength.oox(b) < checked(d + ConstantProvider.ohc(3))) {
            b = StringAppender.ovq(StringTable.GetString(437546), b);
        }
        // Passes the excess of oox(b) over d to rfn, using checked subtraction.
        b = SelfInstanceHolder244.rfn(b, checked(StringLength.oox(b) - d), StringTable.GetString(439597));
        return b;
    }
}
